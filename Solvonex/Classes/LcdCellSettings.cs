/*
 * Holds the cell geometry and colours for an LCD-style dot matrix. Each configurable value has a
 * property whose setter reports the incoming value to the base class, then stores it and raises a
 * change notification only when it differs. Paired ShouldSerializeX/ResetX methods pass the
 * property name as a string to base helpers. Width, Height, PixelSize and GetCharacterPixelSize
 * derive a cell's pitch by adding spacing to the cell size.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using Solvonex.Drawing;
using Solvonex.Drawing.Design;

namespace Solvonex.Classes
{
    /// <summary>
    /// Defines the LCDMatrix cell characteristics
    /// </summary>
    [DescriptionAttribute("Defines the LCDMatrix cell characteristics.")]
    public class LcdCellSettings : SubClassBase
    {
        #region Private Variables

        /// <summary>
        /// Backing fields are assigned only through the property setters below, so every change
        /// raises DoPropertyChange.
        /// </summary>
        private int m_Size;
        private int m_SpacingHorizontal;
        private int m_SpacingVertical;
        private Color m_ColorOn;
        private Color m_ColorOff;
        private Boolean m_ShowOffCells;

        #endregion

        #region Constructor/Destructor / Init

        /// <summary>
        /// Returns a new editor plug-in instance on every call; none is cached here.
        /// </summary>
        protected override Design.PlugInStandard GetPlugIn()
        {
            return new Design.LcdCellSettingsEditorPlugIn();
        }

        protected override string GetPlugInTitle()
        {
            return "Lcd Cell Settings";
        }

        /// <summary>
        /// LcdCellSettings Constructor
        /// </summary>
        public LcdCellSettings()
            : base()
        {
            // Runs after the base constructor has finished.
            DoCreate();
        }

        #endregion

        #region Public Properties

        #region Appearance

        /// <summary>
        /// The designer finds ShouldSerializeX and ResetX methods by name through reflection, so
        /// they work while private; the string passed must match the property name exactly.
        /// </summary>
        private Boolean ShouldSerializeSize()
        {
            return base.PropertyShouldSerialize("Size");
        }

        private void ResetSize()
        {
            base.PropertyReset("Size");
        }

        [Category("Solvonex"),
        DescriptionAttribute("")]
        public int Size
        {
            get
            {
                return m_Size;
            }
            set
            {
                // Called before the equality check, so the base sees every assigned value,
                // including one equal to the current value.
                base.PropertyUpdateDefault("Size", value);
                // An unchanged value returns here without raising a notification, so assigning the
                // same size twice fires no change event.
                if (Size != value)
                {
                    m_Size = value;
                    DoPropertyChange(this, "Size");
                }
            }
        }

        private Boolean ShouldSerializeSpacingHorizontal()
        {
            return base.PropertyShouldSerialize("SpacingHorizontal");
        }

        private void ResetSpacingHorizontal()
        {
            base.PropertyReset("SpacingHorizontal");
        }

        /// <summary>
        /// RefreshProperties.All makes a property grid re-read every property after this one
        /// changes, so Width, Height and PixelSize show their new values.
        /// </summary>
        [Category("Solvonex"),
        DescriptionAttribute(""),
        RefreshProperties(RefreshProperties.All)]
        public int SpacingHorizontal
        {
            get
            {
                return m_SpacingHorizontal;
            }
            set
            {
                base.PropertyUpdateDefault("SpacingHorizontal", value);
                if (SpacingHorizontal != value)
                {
                    m_SpacingHorizontal = value;
                    DoPropertyChange(this, "SpacingHorizontal");
                }
            }
        }

        private Boolean ShouldSerializeSpacingVertical()
        {
            return base.PropertyShouldSerialize("SpacingVertical");
        }

        private void ResetSpacingVertical()
        {
            base.PropertyReset("SpacingVertical");
        }

        [Category("Solvonex"),
        DescriptionAttribute("")]
        public int SpacingVertical
        {
            get
            {
                return m_SpacingVertical;
            }
            set
            {
                base.PropertyUpdateDefault("SpacingVertical", value);
                if (SpacingVertical != value)
                {
                    m_SpacingVertical = value;
                    DoPropertyChange(this, "SpacingVertical");
                }
            }
        }

        /// <summary>
        /// Horizontal pitch of one cell, meaning the cell plus its gap; for example, Size 3 and
        /// SpacingHorizontal 1 give 4.
        /// </summary>
        [Browsable(false),
        DescriptionAttribute("")]
        public int Width
        {
            get
            {
                return (Size + SpacingHorizontal);
            }
        }

        /// <summary>
        /// Vertical pitch of one cell, computed in the same way as Width but using SpacingVertical.
        /// </summary>
        [Browsable(false),
        DescriptionAttribute("")]
        public int Height
        {
            get
            {
                return (Size + SpacingVertical);
            }
        }

        /// <summary>
        /// Multiplies a character's cell count by the cell pitch; for example, a 5x7 set with Size
        /// 3 and both spacings 1 gives 5*4=20 by 7*4=28 pixels.
        /// </summary>
        [DescriptionAttribute("")]
        public Size GetCharacterPixelSize(Size characterSetSize)
        {
            return new Size(characterSetSize.Width * (Size + SpacingHorizontal), characterSetSize.Height * (Size + SpacingVertical));
        }

        /// <summary>
        /// Returns the same values as Width and Height packed into one Size. It has no setter, so
        /// it is not serialized.
        /// </summary>
        [DescriptionAttribute("")]
        public Size PixelSize
        {
            get
            {
                return new Size(Size + SpacingHorizontal, Size + SpacingVertical);
            }
        }
        /// <summary>
        /// The colour properties use the same default, serialize and reset pattern as the size
        /// properties.
        /// </summary>
        private Boolean ShouldSerializeColorOn()
        {
            return base.PropertyShouldSerialize("ColorOn");
        }

        private void ResetColorOn()
        {
            base.PropertyReset("ColorOn");
        }

        [Category("Solvonex"),
        DescriptionAttribute("")]
        public Color ColorOn
        {
            get
            {
                return m_ColorOn;
            }
            set
            {
                base.PropertyUpdateDefault("ColorOn", value);
                // Color equality compares the colour's name and known-colour state as well as its
                // ARGB value, so Color.Red and Color.FromArgb(255,0,0) count as different and
                // raise a change.
                if (ColorOn != value)
                {
                    m_ColorOn = value;
                    DoPropertyChange(this, "ColorOn");
                }
            }
        }

        private Boolean ShouldSerializeColorOff()
        {
            return base.PropertyShouldSerialize("ColorOff");
        }

        private void ResetColorOff()
        {
            base.PropertyReset("ColorOff");
        }

        [Category("Solvonex"),
        DescriptionAttribute("")]
        public Color ColorOff
        {
            get
            {
                return m_ColorOff;
            }
            set
            {
                base.PropertyUpdateDefault("ColorOff", value);
                if (ColorOff != value)
                {
                    m_ColorOff = value;
                    DoPropertyChange(this, "ColorOff");
                }
            }
        }

        private Boolean ShouldSerializeShowOffCells()
        {
            return base.PropertyShouldSerialize("ShowOffCells");
        }

        private void ResetShowOffCells()
        {
            base.PropertyReset("ShowOffCells");
        }

        /// <summary>
        /// This also refreshes the whole grid when changed, so any display that depends on off
        /// cells updates at once.
        /// </summary>
        [Category("Solvonex"),
        DescriptionAttribute(""),
        RefreshProperties(RefreshProperties.All)]
        public Boolean ShowOffCells
        {
            get
            {
                return m_ShowOffCells;
            }
            set
            {
                base.PropertyUpdateDefault("ShowOffCells", value);
                if (ShowOffCells != value)
                {
                    m_ShowOffCells = value;
                    DoPropertyChange(this, "ShowOffCells");
                }
            }
        }

        #endregion

        #endregion
    }
}
