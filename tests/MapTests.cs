/*
 * Tests the map window and its BlockCache. MapForm subclasses UrbanDeadForm so the tests can call
 * its protected mouse handlers, read its private view fields and back buffer by reflection, and
 * find tool-strip items by name. Dark counts dark pixels in the buffer to tell whether anything
 * was drawn in a region. Each test builds its own form inside a using block, so no view state
 * carries over between tests.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace UrbanDeadMap.Tests
{
  /// <summary>
  /// Drives UrbanDeadForm as Program creates it, reading its view from its private state and
  /// its back buffer, which is what the window paints.
  /// </summary>
  public class MapTests
  {
    class MapForm : UrbanDeadForm
    {
      /// <summary>
      /// The window is shown in the constructor, so every test starts from a displayed form.
      /// </summary>
      public MapForm() { Show(); }

      public object Field(string name)
      {
        // The lookup goes through typeof(UrbanDeadForm), not GetType(), because reflection on the
        // derived type does not return private fields of a base class. A wrong name gives a null
        // FieldInfo, and GetValue then throws.
        return typeof(UrbanDeadForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
      }

      /// <summary>
      /// Each cast unboxes, so the field must really be a float, or the getter throws
      /// InvalidCastException.
      /// </summary>
      public float X { get { return (float)Field("mapX"); } }
      public float Y { get { return (float)Field("mapY"); } }
      public float MapScale { get { return (float)Field("mapScale"); } }
      public Bitmap Buffer { get { return (Bitmap)Field("backBuff"); } }

      /// <summary>
      /// The buttonless move comes first so the form has a last cursor position before the press.
      /// The drag is then read from the held-button move.
      /// </summary>
      public void Drag(MouseButtons button, int x0, int y0, int x1, int y1)
      {
        OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x0, y0, 0));
        OnMouseDown(new MouseEventArgs(button, 1, x0, y0, 0));
        OnMouseMove(new MouseEventArgs(button, 0, x1, y1, 0));
        OnMouseUp(new MouseEventArgs(button, 1, x1, y1, 0));
      }

      public ToolStripItem Tool(string name)
      {
        return ((ToolStrip)Controls["toolStrip"]).Items[name];
      }
    }

    /// <summary>
    /// Counts pixels with HSL brightness under 0.4 in the half-open rectangle [x, x+w) by [y, y+h).
    /// A zero width or height gives 0, and a rectangle reaching past the bitmap makes GetPixel
    /// throw.
    /// </summary>
    static int Dark(Bitmap b, int x, int y, int w, int h)
    {
      int n = 0;
      for (int i = x; i < x + w; i++)
        for (int j = y; j < y + h; j++)
          if (b.GetPixel(i, j).GetBrightness() < 0.4f) n++;
      return n;
    }

    /// <summary>
    /// Each value is compared to four decimal places.
    /// </summary>
    static void AssertView(MapForm form, float x, float y, float scale)
    {
      Assert.Equal(x, form.X, 4);
      Assert.Equal(y, form.Y, 4);
      Assert.Equal(scale, form.MapScale, 4);
    }

    [Fact]
    public void StartShowsDistrictGridCentredOnItsMiddle()
    {
      using (var form = new MapForm())
      {
        Assert.Equal("UrbanDead Map", form.Text);
        AssertView(form, 320f, 320f, 1f);
        int cx = form.ClientSize.Width / 2, cy = form.ClientSize.Height / 2;
        // The name of district [5, 5] lies in the cell right and below the centre.
        Assert.True(Dark(form.Buffer, cx + 12, cy + 28, 40, 8) > 0);
        // The grid ends 320 pixels right of the centre.
        Assert.True(Dark(form.Buffer, cx + 318, cy, 4, 1) > 0);
        // The region from 325 pixels right of the centre to the window edge must be empty, so
        // nothing is drawn past the grid.
        Assert.Equal(0, Dark(form.Buffer, cx + 325, 60, form.ClientSize.Width - cx - 325, cy));
      }
    }

    [Fact]
    public void LeftDragPansWithTheCursor()
    {
      using (var form = new MapForm())
      {
        // Moving the cursor by (+64, +32) at scale 1 shifts the view centre the opposite way, from
        // (320, 320) to (256, 288).
        form.Drag(MouseButtons.Left, 300, 300, 364, 332);
        AssertView(form, 256f, 288f, 1f);
      }
    }

    [Fact]
    public void RightDragZoomsWithinBounds()
    {
      using (var form = new MapForm())
      {
        // Dragging 100 pixels down multiplies the scale by 1.01 per pixel, giving 1.01^100 ≈
        // 2.7048.
        form.Drag(MouseButtons.Right, 300, 300, 300, 400);
        Assert.Equal(Math.Pow(1.01, 100), form.MapScale, 3);
        // This drag would overshoot, so the scale stops at the 400 ceiling. The next drag up by
        // 2000 stops at the 0.25 floor and leaves the centre where it was.
        form.Drag(MouseButtons.Right, 300, 0, 300, 1000);
        Assert.Equal(400f, form.MapScale);
        form.Drag(MouseButtons.Right, 300, 2000, 300, 0);
        AssertView(form, 320, 320, 0.25f);
      }
    }

    [Fact]
    public void ZoomButtonsScaleByOneAndAHalfWithinBounds()
    {
      using (var form = new MapForm())
      {
        var oldText = (Bitmap)form.Field("textBuffer");
        form.Tool("cmdZoomIn").PerformClick();
        Assert.Equal(1.5f, form.MapScale);
        // The text buffer of the old zoom is released, which a disposed bitmap shows by throwing.
        Assert.Throws<ArgumentException>(() => oldText.Width);
        form.Tool("cmdZoomOut").PerformClick();
        form.Tool("cmdZoomOut").PerformClick();
        // One zoom in and two zoom outs give 1.5 / 1.5 / 1.5 = 0.6667.
        Assert.Equal(1 / 1.5, form.MapScale, 5);
        // Five more zoom outs would reach about 0.088, so the scale is clamped to 0.25. Twenty
        // zoom ins would give 0.25 × 3325 ≈ 831, clamped to 400.
        for (int i = 0; i < 5; i++) form.Tool("cmdZoomOut").PerformClick();
        Assert.Equal(0.25f, form.MapScale);
        for (int i = 0; i < 20; i++) form.Tool("cmdZoomIn").PerformClick();
        Assert.Equal(400f, form.MapScale);
      }
    }

    [Fact]
    public void ResizeRedrawsToTheNewClientSizeAndSkipsAZeroOne()
    {
      using (var form = new MapForm())
      {
        form.ClientSize = new Size(400, 300);
        Assert.Equal(new Size(400, 300), form.Buffer.Size);
        // The district boundary at world x 320 is now at the new centre.
        Assert.True(Dark(form.Buffer, 199, 150, 3, 1) > 0);
        // A zero-height client area leaves the 400 × 300 buffer in place.
        form.ClientSize = new Size(400, 0);
        Assert.Equal(new Size(400, 300), form.Buffer.Size);
      }
    }

    [Fact]
    public void JumpToCentresTheFirstDistrictElseTheFirstBlock()
    {
      using (var form = new MapForm())
      {
        ToolStripItem box = form.Tool("jumpToBox");
        Assert.Equal(160, box.Width);
        box.Text = "district 4";
        AssertView(form, 32f, 288f, 5f);
        box.Text = "MARKET";
        AssertView(form, 35.2f, 22.4f, 16f);
        int cx = form.ClientSize.Width / 2, cy = form.ClientSize.Height / 2;
        Assert.Equal(Color.FromArgb(192, 192, 192), form.Buffer.GetPixel(cx + 40, cy + 40));
        // Text that matches nothing leaves the view where the last match put it.
        box.Text = "nowhere";
        AssertView(form, 35.2f, 22.4f, 16f);
      }
    }

    [Fact]
    public void BlockLayerShowsKindColourAndCachedLabelFadingInFromScaleFour()
    {
      using (var form = new MapForm())
      {
        int cx = form.ClientSize.Width / 2, cy = form.ClientSize.Height / 2;
        Color fire = Color.FromArgb(128, 128, 255);
        form.Tool("jumpToBox").Text = "fire";
        Assert.Equal(fire, form.Buffer.GetPixel(cx + 40, cy + 40));
        // The cache's label of block [1, 3] is the one stamped at the centre of the window.
        Bitmap label = ((BlockCache)form.Field("blockCache")).getBlock(3, 1);
        int best = 0, ink = 0;
        // The label is checked at each one-pixel offset around the centre to allow for rounding in
        // its placement. ink counts the label's opaque pixels (alpha over 200), and hit counts how
        // many of them land on dark buffer pixels.
        for (int dx = -1; dx <= 1; dx++)
          for (int dy = -1; dy <= 1; dy++)
          {
            int hit = 0;
            ink = 0;
            for (int x = 0; x < label.Width; x++)
              for (int y = 0; y < label.Height; y++)
                if (label.GetPixel(x, y).A > 200)
                {
                  ink++;
                  if (form.Buffer.GetPixel(cx - label.Width / 2 + x + dx, cy - label.Height / 2 + y + dy).GetBrightness() < 0.4f) hit++;
                }
            best = Math.Max(best, hit);
          }
        // The label needs more than 50 opaque pixels, and at the best offset over 90% of them must
        // be dark. For example, with 100 inked pixels, best must reach 91.
        Assert.True(ink > 50 && best > ink * 9 / 10);
        // At 16 / 1.5^3 = 4.74 the block is part faded in; below 4 it is not drawn.
        for (int i = 0; i < 3; i++) form.Tool("cmdZoomOut").PerformClick();
        Color faded = form.Buffer.GetPixel(cx + 12, cy + 12);
        // The half-faded colour differs from the full fire colour but stays clearly blue.
        Assert.True(faded != fire && faded.B > faded.R + 20);
        form.Tool("cmdZoomOut").PerformClick();
        // At 4.74 / 1.5 ≈ 3.16 the block is not drawn, so the pixel shows the form's background.
        Assert.Equal(form.BackColor.ToArgb(), form.Buffer.GetPixel(cx + 12, cy + 12).ToArgb());
      }
    }

    [Fact]
    public void BlockCacheKeepsUsedLabelsAndReleasesUnusedOnesAndAllOnSetRes()
    {
      var cache = new BlockCache(new[] { new[] { "a", "b" } }, 24);
      Bitmap a = cache.getBlock(0, 0), b = cache.getBlock(1, 0);
      cache.clearUnused();
      Assert.Same(a, cache.getBlock(0, 0));
      // Only a was requested since the previous clearUnused, so this call disposes b and the next
      // request builds a new bitmap.
      cache.clearUnused();
      Assert.NotSame(b, cache.getBlock(1, 0));
      Assert.Throws<ArgumentException>(() => b.Width);
      Assert.Same(a, cache.getBlock(0, 0));
      // setRes disposes every cached label, including a, which was kept by both clears.
      cache.setRes(24, 255);
      Assert.NotSame(a, cache.getBlock(0, 0));
      Assert.Throws<ArgumentException>(() => a.Width);
    }
  }
}
