/*
 * Builds a sheet of wall sprites from one small source texture. The form loads eight mask images
 * from embedded resources at start, and the user imports a source bitmap. Generate copies the
 * source's columns into each mask's red pixels along stepped diagonals, and Export packs the eight
 * results into one 256 by 256 image file. The masks live in one array indexed by WallType, which
 * Generate, the output preview and Export share; a successful Generate disposes the bitmaps it
 * replaces, so a reference held across it points to a disposed bitmap. Export works right after
 * start too, writing the bare masks.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace Wall_Ed
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Order matters: the constructor, Generate and the preview all use these values as array
        /// indices and draw order. Max is only the count, so new types must go before it. Generate
        /// reloads each mask by its name, with Mask_ in front.
        /// </summary>
        private enum WallType
        {
            Left,
            Right,
            DoorLeft,
            DoorRight,
            WindowLeft,
            WindowRight,
            Front,
            Back,
            Max
        };

        /// <summary>
        /// Null until the first successful Import; while it is null, Generate returns at once and
        /// the source preview draws nothing.
        /// </summary>
        Bitmap sourceTexture;
        /// <summary>
        /// Each slot holds a mask loaded in the constructor. Generate loads it again before it
        /// paints it in place, so a second Generate shows only the texture imported last.
        /// </summary>
        Bitmap[] outputWallTexture = new Bitmap[(int)WallType.Max];
        /// <summary>
        /// Fills every slot of the mask array, one per WallType value below Max, so the output
        /// preview and Export have bitmaps to draw before any Generate.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            outputWallTexture[(int)WallType.Left] = GetResourceBitmap("Mask_Left");
            outputWallTexture[(int)WallType.Right] = GetResourceBitmap("Mask_Right");
            outputWallTexture[(int)WallType.DoorLeft] = GetResourceBitmap("Mask_DoorLeft");
            outputWallTexture[(int)WallType.DoorRight] = GetResourceBitmap("Mask_DoorRight");
            outputWallTexture[(int)WallType.WindowLeft] = GetResourceBitmap("Mask_WindowLeft");
            outputWallTexture[(int)WallType.WindowRight] = GetResourceBitmap("Mask_WindowRight");
            outputWallTexture[(int)WallType.Front] = GetResourceBitmap("Mask_Front");
            outputWallTexture[(int)WallType.Back] = GetResourceBitmap("Mask_Back");
        }

        /// <summary>
        /// Called once per mask here and again for every pass of Generate; each call builds a new
        /// Bitmap from the embedded stream.
        /// </summary>
        public Bitmap GetResourceBitmap(string ImageName)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The manifest name joins the namespace, the Resources folder and the file name with
            // dots, so Mask_Left resolves to Wall_Ed.Resources.Mask_Left.png; the images must be
            // embedded under exactly these names.
            Stream stream = assembly.GetManifestResourceStream("Wall_Ed.Resources."+ImageName+".png");
            return new Bitmap(stream);
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "PNG files (*.png)|*.png|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.RestoreDirectory = true;

            // Cancelling the dialog leaves the current texture and both previews as they are.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A failed load keeps the previous texture. The file stays locked while this
                    // bitmap is held, so the one it replaces is disposed.
                    Bitmap previousTexture = sourceTexture;
                    sourceTexture = new Bitmap(openFileDialog1.FileName);
                    if (previousTexture != null)
                        previousTexture.Dispose();
                    // Only the source preview is repainted; the output masks keep the old texture
                    // until Generate runs again.
                    panelSource.Invalidate();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Paints the source into every mask two source columns at a time, moving each pair one row
        /// up or down from the last to get the stair-stepped edge. Only mask pixels with red 255
        /// and nonzero alpha are overwritten. The source width must be even, and the source must
        /// fit inside the mask from the start offsets, or GetPixel throws and Generate says so.
        /// </summary>
        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            // With no imported texture the masks stay as they are and nothing is repainted.
            if (sourceTexture == null)
                return;

            //badly stripped out colorable sections
            float r = 0.8f;
            float g = 0.85f;
            float b = 0.9f;


            // The switch below sets the start column, start row, vertical step and channel factors
            // again for each of the eight wall types.
            int copyStartX = 2;
            int copyStartY = 17;
            int copyYDir = -1; //images is flipped iirc, -1 to work down

            // Each pass paints a fresh copy of its mask, so only this texture shows. A texture
            // that does not fit throws in GetPixel, and the masks from before are put back.
            Bitmap[] previousWallTexture = (Bitmap[])outputWallTexture.Clone();
            // Only ArgumentException is caught; an out-of-range GetPixel or SetPixel throws
            // ArgumentOutOfRangeException, which derives from it, so a texture too large for the
            // masks lands in that handler.
            try
            {
                // Each pass fills one slot; a throw in any pass skips the passes after it.
                for (int i = 0; i < (int)WallType.Max; i++)
                {
                    outputWallTexture[i] = GetResourceBitmap("Mask_" + (WallType)i);
                    // Left, DoorLeft, WindowLeft and Back start at column 2, row 17 and move up
                    // one row per column pair, with red, green and blue scaled by 0.8, 0.85 and
                    // 0.9; Right, DoorRight and WindowRight start at column 28, row 2, move down
                    // one row per pair and keep full colour; Front starts at column 28, row 2 with
                    // the 0.8, 0.85, 0.9 factors.
                    switch((WallType)i)
                    {
                        case WallType.Left:
                            copyStartX = 2;
                            copyStartY = 17;
                            copyYDir = -1;

                            r = 0.8f;
                            g = 0.85f;
                            b = 0.9f;
                            break;
                        case WallType.Right:
                            copyStartX = 28;
                            copyStartY = 2;
                            copyYDir = 1;

                            r = 1.0f;
                            g = 1.0f;
                            b = 1.0f;
                            break;
                        case WallType.DoorLeft:
                            copyStartX = 2;
                            copyStartY = 17;
                            copyYDir = -1;

                            r = 0.8f;
                            g = 0.85f;
                            b = 0.9f;
                            break;
                        case WallType.DoorRight:
                            copyStartX = 28;
                            copyStartY = 2;
                            copyYDir = 1;

                            r = 1.0f;
                            g = 1.0f;
                            b = 1.0f;
                            break;
                        case WallType.WindowLeft:
                            copyStartX = 2;
                            copyStartY = 17;
                            copyYDir = -1;

                            r = 0.8f;
                            g = 0.85f;
                            b = 0.9f;
                            break;
                        case WallType.WindowRight:
                            copyStartX = 28;
                            copyStartY = 2;
                            copyYDir = 1;

                            r = 1.0f;
                            g = 1.0f;
                            b = 1.0f;
                            break;
                        case WallType.Front:
                            copyStartX = 28;
                            copyStartY = 2;
                            copyYDir = -1;

                            r = 0.8f;
                            g = 0.85f;
                            b = 0.9f;
                            break;
                        case WallType.Back:
                            copyStartX = 2;
                            copyStartY = 17;
                            copyYDir = -1;

                            r = 0.8f;
                            g = 0.85f;
                            b = 0.9f;
                            break;
                    }

                    // Front paints only six columns. Traced from column 28, row 2: source columns
                    // 0 and 1 land at mask columns 28 and 29 on row 2, and column 2 lands at 30 on
                    // row 3. Then mask column 31 gets source column Width - 3 on row 3, and
                    // columns 32 and 33 get the last two source columns on row 2.
                    if ((WallType)i == WallType.Front)
                    {
                        //Copy Door Frame
                        for (int x = 0; x < 3; x++)
                        {
                            if (x == 2)
                                copyStartY++;

                            for (int y = 0; y < sourceTexture.Height; y++)
                            {
                                Color doorFramePixel = sourceTexture.GetPixel(x, y);
                                //Red indicates target colorable pixels
                                if (outputWallTexture[i].GetPixel(x + copyStartX, y + copyStartY).R == 255)
                                {
                                    if (outputWallTexture[i].GetPixel(x + copyStartX, y + copyStartY).A > 0)
                                    {
                                        // Frame pixels keep the source colour and alpha as they
                                        // are.
                                        outputWallTexture[i].SetPixel(x + copyStartX, y + copyStartY, doorFramePixel);
                                    }
                                }
                            }
                        }

                        //Copy Door

                        copyStartX += 3;

                        for (int x = 0; x < 3; x++)
                        {
                            if (x == 1)
                                copyStartY--;

                            for (int y = 0; y < sourceTexture.Height; y++)
                            {
                                // Width - 3 picks the last three source columns, so Front needs a
                                // source at least three pixels wide.
                                Color doorPixel = sourceTexture.GetPixel(x + sourceTexture.Width - 3, y);
                                //Red indicates target colorable pixels
                                if (outputWallTexture[i].GetPixel(x + copyStartX, y + copyStartY).R == 255)
                                {
                                    if (outputWallTexture[i].GetPixel(x + copyStartX, y + copyStartY).A > 0)
                                    {
                                        // Unlike the frame columns above, these door columns pass
                                        // through the channel factors.
                                        outputWallTexture[i].SetPixel(x + copyStartX, y + copyStartY, Color.FromArgb((int)(doorPixel.R * r), (int)(doorPixel.G * g), (int)(doorPixel.B * b)));
                                    }
                                }
                            }
                        }
                    }
                    else if((WallType)i == WallType.Back)
                    {
                        //Copy Wall front of Door
                        for (int x = 0; x < sourceTexture.Width - 4; x += 2)
                        {
                            for (int y = 0; y < sourceTexture.Height; y++)
                            {
                                Color wall0 = sourceTexture.GetPixel(x, y);
                                Color wall1 = sourceTexture.GetPixel(x + 1, y);
                                //Red indicates target colorable pixels
                                if (outputWallTexture[i].GetPixel(x + copyStartX, y + copyStartY).R == 255)
                                {
                                    if (outputWallTexture[i].GetPixel(x + copyStartX, y + copyStartY).A > 0)
                                    {
                                        outputWallTexture[i].SetPixel(x + copyStartX, y + copyStartY, Color.FromArgb((int)(wall0.R * r), (int)(wall0.G * g), (int)(wall0.B * b)));
                                    }
                                }
                                if (outputWallTexture[i].GetPixel(x + copyStartX + 1, y + copyStartY).R == 255)
                                {
                                    if (outputWallTexture[i].GetPixel(x + copyStartX + 1, y + copyStartY).A > 0)
                                    {
                                        outputWallTexture[i].SetPixel(x + copyStartX + 1, y + copyStartY, Color.FromArgb((int)(wall1.R * r), (int)(wall1.G * g), (int)(wall1.B * b)));
                                    }
                                }
                            }
                            // For a 32-wide source the pairs cover x = 0 to 26, fourteen steps,
                            // moving from row 17 up to row 3; the single column below is placed on
                            // that row.
                            copyStartY += copyYDir;
                        }
                        //Line right above the door frame thing
                        for (int y = 0; y < sourceTexture.Height; y++)
                        {
                            // Source column Width - 4 goes to mask column Width - 4 + 2, which is
                            // column 30 on row 3 for width 32; it is scaled like the wall before
                            // it.
                            Color wall0 = sourceTexture.GetPixel(sourceTexture.Width - 4, y);
                            //Red indicates target colorable pixels
                            if (outputWallTexture[i].GetPixel((sourceTexture.Width - 4) + copyStartX, y + copyStartY).R == 255)
                            {
                                if (outputWallTexture[i].GetPixel((sourceTexture.Width - 4) + copyStartX, y + copyStartY).A > 0)
                                {
                                    outputWallTexture[i].SetPixel((sourceTexture.Width - 4) + copyStartX, y + copyStartY, Color.FromArgb((int)(wall0.R * r), (int)(wall0.G * g), (int)(wall0.B * b)));
                                }
                            }
                        }
                        // copyStartX becomes 2 + Width - 6 = Width - 4, so the frame column below,
                        // source column 3, lands at mask column Width - 1 (31 for width 32),
                        // directly after the single column. That frame column is written unscaled.
                        copyStartX += sourceTexture.Width - 6;

                        //Door Frame
                        for (int y = 0; y < sourceTexture.Height; y++)
                        {
                            Color wall0 = sourceTexture.GetPixel(3, y);
                            //Red indicates target colorable pixels
                            if (outputWallTexture[i].GetPixel(3 + copyStartX, y + copyStartY).R == 255)
                            {
                                if (outputWallTexture[i].GetPixel(3 + copyStartX, y + copyStartY).A > 0)
                                {
                                    outputWallTexture[i].SetPixel(3 + copyStartX, y + copyStartY, wall0);
                                }
                            }
                        }


                        //Copy Wall after Door
                        copyYDir = 1;
                        // The step turns downward and the row first moves to 4 for width 32, one
                        // below the last row used. Source columns 4 onward map to mask columns x +
                        // Width - 4, so 32 and 33 come first, and fourteen pairs end on row 17.
                        // These pixels keep the source colour and alpha.
                        copyStartY += copyYDir;
                        for (int x = 4; x < sourceTexture.Width; x += 2)
                        {
                            for (int y = 0; y < sourceTexture.Height; y++)
                            {
                                Color wall0 = sourceTexture.GetPixel(x, y);
                                Color wall1 = sourceTexture.GetPixel(x + 1, y);
                                //Red indicates target colorable pixels
                                if (outputWallTexture[i].GetPixel(x + copyStartX, y + copyStartY).R == 255)
                                {
                                    if (outputWallTexture[i].GetPixel(x + copyStartX, y + copyStartY).A > 0)
                                    {
                                        outputWallTexture[i].SetPixel(x + copyStartX, y + copyStartY, wall0);
                                    }
                                }
                                if (outputWallTexture[i].GetPixel(x + copyStartX + 1, y + copyStartY).R == 255)
                                {
                                    if (outputWallTexture[i].GetPixel(x + copyStartX + 1, y + copyStartY).A > 0)
                                    {
                                        outputWallTexture[i].SetPixel(x + copyStartX + 1, y + copyStartY, wall1);
                                    }
                                }
                            }
                            copyStartY += copyYDir;
                        }
                    }
                    else
                    {
                        // For a 32-wide source, sixteen column pairs are placed. A Left pass puts
                        // pair 0 at mask columns 2 and 3 from row 17 and the last pair at 32 and
                        // 33 from row 2. A Right pass runs from columns 28 and 29 at row 2 to 58
                        // and 59 at row 17.
                        for (int x = 0; x < sourceTexture.Width; x += 2)
                        {
                            for (int y = 0; y < sourceTexture.Height; y++)
                            {
                                Color wall0 = sourceTexture.GetPixel(x, y);
                                Color wall1 = sourceTexture.GetPixel(x + 1, y);
                                //Red indicates target colorable pixels
                                if (outputWallTexture[i].GetPixel(x + copyStartX, y + copyStartY).R == 255)
                                {
                                    if (outputWallTexture[i].GetPixel(x + copyStartX, y + copyStartY).A > 0)
                                    {
                                        // Each channel is multiplied by its factor and truncated,
                                        // so with 0.8 a red of 255 becomes 204, and factors of 1.0
                                        // leave the colour unchanged. FromArgb with three values
                                        // gives full alpha, so scaled pixels are opaque whatever
                                        // the source alpha was.
                                        outputWallTexture[i].SetPixel(x + copyStartX, y + copyStartY, Color.FromArgb((int)(wall0.R * r), (int)(wall0.G * g), (int)(wall0.B * b)));
                                    }
                                }
                                if (outputWallTexture[i].GetPixel(x + copyStartX + 1, y + copyStartY).R == 255)
                                {
                                    if (outputWallTexture[i].GetPixel(x + copyStartX + 1, y + copyStartY).A > 0)
                                    {
                                        outputWallTexture[i].SetPixel(x + copyStartX + 1, y + copyStartY, Color.FromArgb((int)(wall1.R * r), (int)(wall1.G * g), (int)(wall1.B * b)));
                                    }
                                }
                            }
                            copyStartY += copyYDir;
                        }
                    }
                }
                // Reached only when every pass finished. The clone held the same bitmap references
                // rather than copies, so this disposes the masks that the fresh copies replaced.
                foreach (Bitmap mask in previousWallTexture)
                    mask.Dispose();
            }
            catch (ArgumentException ex)
            {
                // Putting the cloned array back restores every slot, including those replaced
                // before the failing pass, and the output is repainted with those earlier masks.
                outputWallTexture = previousWallTexture;
                MessageBox.Show("Error: The texture does not fit the masks. Original error: " + ex.Message);
            }


            // Runs after success and after a caught failure alike, so the output preview matches
            // whatever masks the array now holds.
            panelOutput.Invalidate();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "PNG files (*.png)|*.png|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The sheet is a 4 by 2 grid of 64 by 128 cells in an order of its own: Left,
                    // Right, Back and Front on top, then WindowLeft, WindowRight, DoorLeft and
                    // DoorRight below, which is not the enum order. Each mask is stretched or
                    // shrunk to fit its cell whatever its own size.
                    using (Bitmap finalOutput = new Bitmap(256, 256))
                    using (Graphics g = Graphics.FromImage(finalOutput))
                    {
                        g.DrawImage(outputWallTexture[(int)WallType.Left], 0, 0, 64, 128);
                        g.DrawImage(outputWallTexture[(int)WallType.Right], 64, 0, 64, 128);
                        g.DrawImage(outputWallTexture[(int)WallType.Back], 128, 0, 64, 128);
                        g.DrawImage(outputWallTexture[(int)WallType.Front], 192, 0, 64, 128);

                        g.DrawImage(outputWallTexture[(int)WallType.WindowLeft], 0, 128, 64, 128);
                        g.DrawImage(outputWallTexture[(int)WallType.WindowRight], 64, 128, 64, 128);
                        g.DrawImage(outputWallTexture[(int)WallType.DoorLeft], 128, 128, 64, 128);
                        g.DrawImage(outputWallTexture[(int)WallType.DoorRight], 192, 128, 64, 128);
                        finalOutput.Save(saveFileDialog1.FileName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not write file on disk. Original error: " + ex.Message);
                }
            }
        }

        private void panelSource_Paint(object sender, PaintEventArgs e)
        {
            // Nearest-neighbour sampling keeps every pixel a sharp block when scaled up, rather
            // than blending it with its neighbours.
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

            if (sourceTexture != null)
            {
                // Drawn at three times size from the panel's top-left corner. The panel is 96
                // wide, so a 32-wide source fills it exactly and wider ones are clipped.
                e.Graphics.DrawImage(sourceTexture, 0, 0, sourceTexture.Width * 3, sourceTexture.Height * 3);
            }
        }

        private void panelOutput_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

            for (int i = 0; i < (int)WallType.Max; i++)
            {
                if (outputWallTexture[i] != null)
                {
                    // Slot i is placed at Width times i times 2, which assumes all masks share one
                    // width. With 64-wide masks the slots start 128 apart and eight of them fill
                    // the panel's 1024 pixels; they appear in enum order, not in the export
                    // layout.
                    e.Graphics.DrawImage(outputWallTexture[i], outputWallTexture[i].Width * i * 2, 0, outputWallTexture[i].Width * 2, outputWallTexture[i].Height * 2);
                }
            }
        }
    }
}
