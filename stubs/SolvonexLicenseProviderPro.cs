// Stand-in for the licence provider that the Motor is licensed through, which can't be had
// here. It grants no licence, so LicenseManager refuses every licensed control.
using System;
using System.ComponentModel;

namespace Solvonex
{
	public class SolvonexLicenseProviderPro : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}
}
