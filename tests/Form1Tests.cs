using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Wall_Ed;
using Xunit;

// All tests share one X display and drive modal dialogs on their own thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Form1Tests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    readonly Form1 form = new Form1();

    public Form1Tests()
    {
        Directory.CreateDirectory(folder);
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
        Directory.Delete(folder, true);
    }

    static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    static IEnumerable<Control> All(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    Bitmap[] Masks { get { return Field<Bitmap[]>(form, "outputWallTexture"); } }
    Bitmap Source { get { return Field<Bitmap>(form, "sourceTexture"); } }

    /// <summary>
    /// Clicks a button of the form. A file dialog it opens is given fileName and confirmed; a
    /// message box is closed, and its text is returned.
    /// </summary>
    string Press(string button, string fileName = null)
    {
        string message = null;
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                ComboBox name = All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null)
                {
                    name.Text = fileName;
                    All(dialog).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                }
                else
                {
                    message = Field<string>(dialog, "msgbox_text");
                    dialog.Close();
                }
                timer.Start();
            };
            timer.Start();
            Field<Button>(form, button).PerformClick();
        }
        return message;
    }

    // Every pixel of the 16x96 source has a colour of its own: red tells the column, green the row.
    static Color SourcePixel(int x, int y)
    {
        return Color.FromArgb(10 * x + 5, 100 + y, 201);
    }

    string SavedSource()
    {
        var source = new Bitmap(16, 96);
        for (int x = 0; x < 16; x++)
            for (int y = 0; y < 96; y++)
                source.SetPixel(x, y, SourcePixel(x, y));
        return Saved(source, "source.png");
    }

    string Saved(Bitmap image, string name)
    {
        string path = Path.Combine(folder, name);
        image.Save(path);
        return path;
    }

    static Color Shaded(Color c)
    {
        return Color.FromArgb((int)(c.R * 0.8f), (int)(c.G * 0.85f), (int)(c.B * 0.9f));
    }

    // The source column, shaded or not, must fill column x of the mask from row top down, and
    // the pixel above it must stay red.
    void Lands(Wall mask, int column, int x, int top, bool shaded)
    {
        for (int y = 0; y < 96; y++)
        {
            Color expected = SourcePixel(column, y);
            Assert.Equal((shaded ? Shaded(expected) : expected).ToArgb(), Masks[(int)mask].GetPixel(x, top + y).ToArgb());
        }
        Assert.Equal(Color.Red.ToArgb(), Masks[(int)mask].GetPixel(x, top - 1).ToArgb());
    }

    // The order of Form1.WallType, which the masks follow.
    public enum Wall { Left, Right, DoorLeft, DoorRight, WindowLeft, WindowRight, Front, Back }

    [Fact]
    public void StartLoadsTheEightMasks()
    {
        Assert.Equal(8, Masks.Length);
        foreach (Bitmap mask in Masks)
        {
            Assert.Equal(new Size(64, 128), mask.Size);
            Assert.Equal(Color.Red.ToArgb(), mask.GetPixel(0, 0).ToArgb());
        }
    }

    [Fact]
    public void ImportReadsAPngAndKeepsItWhenTheNextFileIsNoImage()
    {
        Assert.Null(Press("buttonImport", SavedSource()));
        Bitmap imported = Source;
        Assert.Equal(new Size(16, 96), imported.Size);
        Assert.Equal(Color.FromArgb(155, 195, 201).ToArgb(), imported.GetPixel(15, 95).ToArgb());

        string text = Path.Combine(folder, "notes.png");
        File.WriteAllText(text, "not an image");
        Assert.StartsWith("Error: Could not read file from disk.", Press("buttonImport", text));
        Assert.Same(imported, Source);
    }

    [Fact]
    public void GenerateWithoutTextureLeavesTheMasks()
    {
        Press("buttonGenerate");
        foreach (Bitmap mask in Masks)
            for (int x = 0; x < 64; x++)
                for (int y = 0; y < 128; y++)
                    Assert.Equal(Color.Red.ToArgb(), mask.GetPixel(x, y).ToArgb());
    }

    [Fact]
    public void GeneratePaintsEachBranchWhereItsCommentsSay()
    {
        Press("buttonImport", SavedSource());
        Press("buttonGenerate");

        // Left side: pairs step up from row 17, shaded. Right side: from row 2 down, as they are.
        foreach (Wall left in new[] { Wall.Left, Wall.DoorLeft, Wall.WindowLeft })
            for (int c = 0; c < 16; c++)
                Lands(left, c, 2 + c, 17 - c / 2, true);
        foreach (Wall right in new[] { Wall.Right, Wall.DoorRight, Wall.WindowRight })
            for (int c = 0; c < 16; c++)
                Lands(right, c, 28 + c, 2 + c / 2, false);

        // Front: frame columns 0-2 plain at rows 2, 2, 3; door columns 13-15 shaded at 3, 2, 2.
        Lands(Wall.Front, 0, 28, 2, false);
        Lands(Wall.Front, 1, 29, 2, false);
        Lands(Wall.Front, 2, 30, 3, false);
        Lands(Wall.Front, 13, 31, 3, true);
        Lands(Wall.Front, 14, 32, 2, true);
        Lands(Wall.Front, 15, 33, 2, true);
        Assert.Equal(Color.Red.ToArgb(), Masks[(int)Wall.Front].GetPixel(34, 50).ToArgb());

        // Back: columns 0-11 shaded from row 17 up, column 12 shaded at x 14 row 11, the frame
        // (column 3) plain at x 15 row 11, then columns 4-15 plain from row 12 down.
        for (int c = 0; c < 12; c++)
            Lands(Wall.Back, c, 2 + c, 17 - c / 2, true);
        Lands(Wall.Back, 12, 14, 11, true);
        Lands(Wall.Back, 3, 15, 11, false);
        for (int c = 4; c < 16; c++)
            Lands(Wall.Back, c, 12 + c, 12 + (c - 4) / 2, false);

        // A texture of odd width is reported and the masks stay as they were. A second texture
        // that fits replaces the first one.
        Press("buttonImport", Saved(new Bitmap(15, 96), "odd.png"));
        Assert.StartsWith("Error: The texture does not fit the masks.", Press("buttonGenerate"));
        Lands(Wall.Left, 0, 2, 17, true);
        Press("buttonImport", Saved(new Bitmap(16, 96), "blank.png"));
        Press("buttonGenerate");
        Assert.Equal(Color.Black.ToArgb(), Masks[(int)Wall.Left].GetPixel(2, 17).ToArgb());
    }

    [Fact]
    public void ExportWritesEachMaskIntoItsCell()
    {
        for (int i = 0; i < 8; i++)
            using (Graphics g = Graphics.FromImage(Masks[i]))
                g.Clear(Color.FromArgb(30 * i, 100, 50));

        string path = Path.Combine(folder, "sheet.png");
        Assert.Null(Press("buttonExport", path));

        var cells = new Dictionary<Wall, Point>
        {
            { Wall.Left, new Point(0, 0) }, { Wall.Right, new Point(64, 0) },
            { Wall.Back, new Point(128, 0) }, { Wall.Front, new Point(192, 0) },
            { Wall.WindowLeft, new Point(0, 128) }, { Wall.WindowRight, new Point(64, 128) },
            { Wall.DoorLeft, new Point(128, 128) }, { Wall.DoorRight, new Point(192, 128) },
        };
        using (var sheet = new Bitmap(path))
        {
            Assert.Equal(new Size(256, 256), sheet.Size);
            foreach (var cell in cells)
            {
                int expected = Color.FromArgb(30 * (int)cell.Key, 100, 50).ToArgb();
                Assert.Equal(expected, sheet.GetPixel(cell.Value.X + 1, cell.Value.Y + 1).ToArgb());
                Assert.Equal(expected, sheet.GetPixel(cell.Value.X + 62, cell.Value.Y + 126).ToArgb());
            }
        }
    }
}
