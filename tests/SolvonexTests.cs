/*
 * PartOwner stands in as the owning control: it attaches its parts in CreateObjects and sets their
 * defaults in SetDefaults, so the parts record those defaults. It counts repaints only from then
 * on. The tests draw parts into 80 x 80 bitmaps and check single pixels. They pump the message
 * loop so the animation's Windows Forms timer can tick, and they close modal editor dialogs from a
 * timer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Solvonex.Classes;
using Solvonex.Design;
using Solvonex.Instrumentation.Professional;
using Solvonex.Interfaces;
using Solvonex.Types;
using Xunit;

/// <summary>
/// A control that owns parts as the licensed Motor does, for the rules that need an owner.
/// </summary>
[Designer(typeof(MotorDesigner))]
public class PartOwner : ControlBase
{
    /// <summary>
    /// Property initializers run before the base constructor, so the parts exist when DoCreate
    /// calls CreateObjects.
    /// </summary>
    public MotorBase Base { get; } = new MotorBase();
    public Animation Animation { get; } = new Animation();
    public LcdCellSettings Cells { get; } = new LcdCellSettings();
    public int Repaints;

    public PartOwner()
    {
        // Sets Base.Color to Empty, Base.Visible to true, Animation.Interval to 10 and Cells.Size
        // to 4, and each value is recorded as that part's default.
        DoCreate();
        CreateControl();
        // Hooked only after creation, so the invalidations caused by setting defaults are not
        // counted.
        Invalidated += delegate { Repaints++; };
    }

    /// <summary>
    /// Owners must be attached before SetDefaults, since a part that has ended its own creation
    /// records defaults only through its owner's m_SettingDefaults.
    /// </summary>
    protected override void CreateObjects()
    {
        AddSubClass(Base);
        AddSubClass(Animation);
        AddSubClass(Cells);
        ((IAnimation)Animation).FrameCount = 3;
    }

    protected override void SetDefaults()
    {
        Base.Color = Color.Empty;
        Base.Visible = true;
        // A 10 ms interval lets the frame tests finish within Pump's bound.
        Animation.Interval = 10;
        Cells.Size = 4;
    }

    protected override PlugInStandard GetPlugIn() { return new MotorEditorPlugIn(); }
    protected override string GetPlugInTitle() { return "Part Owner"; }
    protected override Size GetDefaultSize() { return new Size(80, 80); }
    protected override void DoPaint(PaintArgs p) { }
}

public class SolvonexTests
{
    /// <summary>Draws into an 80 x 80 bitmap and gives back its pixels, row by row.</summary>
    static int[] Draw(Action<PaintArgs, iRectangle> draw)
    {
        // A new bitmap is transparent, so a pixel value of 0 means nothing was painted there.
        using (var bitmap = new Bitmap(80, 80))
        {
            using (var g = Graphics.FromImage(bitmap))
                draw(new PaintArgs(g, new Rectangle(0, 0, 80, 80)), new iRectangle(new Rectangle(0, 0, 80, 80)));
            // Pixel (x, y) lands at index y * 80 + x.
            return Enumerable.Range(0, 80 * 80).Select(i => bitmap.GetPixel(i % 80, i / 80).ToArgb()).ToArray();
        }
    }

    static void Pump(Func<bool> until)
    {
        // At most 300 passes of about 2 ms each; DoEvents lets the timer's Tick run on this
        // thread.
        for (int i = 0; i < 300 && !until(); i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(2);
        }
    }

    /// <summary>Runs open, closes the dialog that it shows and gives back the dialog's caption.</summary>
    static string DialogCaption(Action open)
    {
        string caption = null;
        // The timer ticks inside the modal dialog's message loop and closes the newest open form,
        // which lets open return.
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += delegate
            {
                Form form = Application.OpenForms[Application.OpenForms.Count - 1];
                caption = form.Text;
                form.Close();
            };
            timer.Start();
            open();
        }
        return caption;
    }

    [Fact]
    public void MotorIsRefusedWithoutLicence()
    {
        Assert.Throws<LicenseException>(() => new Motor());
    }

    [Fact]
    public void MotorBaseKeepsDefaultsRepaintsOwnerAndDrawsFeet()
    {
        var owner = new PartOwner();
        MotorBase motorBase = owner.Base;
        var color = TypeDescriptor.GetProperties(motorBase)["Color"];
        // Every property still equals the default it recorded, so nothing needs serializing.
        Assert.False(motorBase.ShouldSerialize());

        motorBase.Color = Color.Red;
        motorBase.Color = Color.Red;
        motorBase.Style = MotorBaseStyle.Feet;
        // The second Red is not a change, so only the first Red repaints.
        Assert.Equal(1, owner.Repaints);
        Assert.True(color.ShouldSerializeValue(motorBase) && motorBase.ShouldSerialize());
        // Pixel (18, 78) lies in the left leg (x 16 to 27 when size is 24) and in the plate (y 74
        // to 79).
        Assert.Equal(Color.Red.ToArgb(), Draw(((IMotorBase)motorBase).Draw)[78 * 80 + 18]);

        color.ResetValue(motorBase);
        Assert.Equal(Color.Empty, motorBase.Color);
        motorBase.Visible = false;
        motorBase.ResetToDefault();
        Assert.True(motorBase.Visible);
        Assert.False(motorBase.ShouldSerialize());
        // The reset colour is Empty, so the feet are drawn in DimGray.
        Assert.Equal(Color.DimGray.ToArgb(), Draw(((IMotorBase)motorBase).Draw)[78 * 80 + 18]);

        motorBase.Visible = false;
        Assert.Equal(0, Draw(((IMotorBase)motorBase).Draw)[78 * 80 + 18]);
    }

    [Fact]
    public void DefaultsAreRecordedOnlyWhileTheOwnerSetsThem()
    {
        // This part has no owner, so it records no defaults.
        var part = new MotorBase();
        var visible = TypeDescriptor.GetProperties(part)["Visible"];
        part.Visible = true;
        // With no recorded default, the test expects Visible to serialize. ResetValue then changes
        // nothing, and ShouldSerialize finds no defaults to compare.
        Assert.True(visible.ShouldSerializeValue(part));
        visible.ResetValue(part);
        Assert.True(part.Visible);
        Assert.False(part.ShouldSerialize());
    }

    [Fact]
    public void PortsAndFanDrawTheirSettingsAndTheFanTurnsWhileOn()
    {
        var port = new MotorPort { ShowLeft = true, Color = Color.Blue, Style = MotorPortStyle.Gradient };
        // (2, 40) lies inside the left port (0, 28, 40, 24); even its lightest shade is opaque, so
        // the pixel is not 0.
        Assert.NotEqual(0, Draw(((IMotorPort)port).Draw)[40 * 80 + 2]);
        port.ShowLeft = false;
        port.ShowTop = true;
        int[] ports = Draw(((IMotorPort)port).Draw);
        Assert.Equal(0, ports[40 * 80 + 2]);
        Assert.NotEqual(0, ports[2 * 80 + 40]);

        var owner = new PartOwner();
        var fan = new MotorFan { BezelColor = Color.Green };
        int[] still = Draw((p, r) => ((IMotorFan)fan).Draw(p, r, owner.Animation));
        // With radius 24 the bezel spans x 16 to 63 and the white face starts at x 20, so (17, 40)
        // falls on the green ring.
        Assert.Equal(Color.Green.ToArgb(), still[40 * 80 + 17]);
        owner.Animation.On = true;
        // Frame 1 of 3 turns the blades by 120 * 1 / 3 = 40 degrees.
        Pump(() => owner.Animation.Frame == 1);
        owner.Animation.On = false;
        Assert.NotEqual(still, Draw((p, r) => ((IMotorFan)fan).Draw(p, r, owner.Animation)));
    }

    [Fact]
    public void AnimationStepsThroughItsFramesAndRepaintsAtEachStep()
    {
        var owner = new PartOwner();
        owner.Animation.On = true;
        var frames = new System.Collections.Generic.List<int>();
        owner.Invalidated += delegate { frames.Add(owner.Animation.Frame); };
        Pump(() => frames.Count >= 4);
        owner.Animation.On = false;
        // With 3 frames the count wraps after 2, giving 1, 2, 0, 1; each tick's invalidation
        // records the new frame.
        Assert.Equal(new[] { 1, 2, 0, 1 }, frames.Take(4));
        int frame = owner.Animation.Frame;
        // With On false the timer is disabled, so the full 300 passes leave the frame unchanged.
        Pump(() => false);
        Assert.Equal(frame, owner.Animation.Frame);
    }

    [Fact]
    public void LcdCellSettingsSizesCellsAndRaisesOnlyRealChanges()
    {
        var owner = new PartOwner();
        LcdCellSettings cells = owner.Cells;
        cells.Size = 4;
        cells.SpacingHorizontal = 1;
        cells.SpacingVertical = 2;
        cells.ColorOn = Color.Lime;
        cells.ColorOff = Color.DarkGreen;
        cells.ShowOffCells = true;
        cells.ShowOffCells = true;
        // The test expects 5 repaints: Size 4 equals the owner's default, and the second
        // ShowOffCells is not a change.
        Assert.Equal(5, owner.Repaints);
        Assert.Equal(new Size(5, 6), new Size(cells.Width, cells.Height));
        Assert.Equal(new Size(5, 6), cells.PixelSize);
        // A 5 x 7 character takes 5 * 5 by 7 * 6 pixels.
        Assert.Equal(new Size(25, 42), cells.GetCharacterPixelSize(new Size(5, 7)));
    }

    [Fact]
    public void PlugInDialogsOpenFromPropertyGridAndDesignerVerb()
    {
        var owner = new PartOwner();
        // The editor comes from the Editor attribute on SubClassBase, which MotorBase inherits.
        var editor = (UITypeEditor)TypeDescriptor.GetProperties(owner)["Base"].GetEditor(typeof(UITypeEditor));
        Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle());
        Assert.Equal("Motor Base", DialogCaption(() => editor.EditValue(null, null, owner.Base)));
        Assert.Equal("Lcd Cell Settings", DialogCaption(() => editor.EditValue(null, null, owner.Cells)));

        var host = (IDesignerHost)new DesignSurface(typeof(Form)).GetService(typeof(IDesignerHost));
        // CreateComponent attaches MotorDesigner through PartOwner's Designer attribute; its one
        // verb opens PartOwner's own dialog.
        var designer = (MotorDesigner)host.GetDesigner(host.CreateComponent(typeof(PartOwner)));
        Assert.Equal("Part Owner", DialogCaption(() => designer.Verbs[0].Invoke()));
    }
}
