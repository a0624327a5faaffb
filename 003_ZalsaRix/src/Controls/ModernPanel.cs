using System.Windows.Forms;

namespace ZalsaRix.Controls
{
/// <summary>
/// Self-painted white panel with a one-pixel grey border; ResizeRedraw makes the whole surface
/// repaint on every resize.
/// </summary>
public class ModernPanel : Control
{
    private System.ComponentModel.IContainer components;

    private System.Drawing.Pen penBorder;

    protected override void Dispose(bool disposing)
    {
        // The pen is disposed on both the disposing and finalizer paths, since it is created in
        // the constructor rather than held by components.
        penBorder.Dispose();
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

#region "Component Designer generated code"

    //NOTE: The following procedure is required by the Component Designer
    //It can be modified using the Component Designer.  
    //Do not modify it using the code editor.
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }

#endregion

    public ModernPanel() : base()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.UserPaint, true); //True if the control paints itself rather than through the operating system.

        InitializeComponent();
        this.penBorder = new System.Drawing.Pen(System.Drawing.Color.FromArgb(137, 140, 149));
        this.BackColor = System.Drawing.Color.White;
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
    {
        base.OnPaint(pe);
    }
    protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
    {
        base.OnPaintBackground(e);
        // Width - 1 and Height - 1 keep the border inside the client area; a 100x50 panel draws
        // its edge at x 99, y 49.
        e.Graphics.FillRectangle(System.Drawing.Brushes.White, 0, 0, Width - 1, Height - 1);
        e.Graphics.DrawRectangle(penBorder, 0, 0, Width - 1, Height - 1);
    }

    /// <summary>
    /// Standard dark-blue text colour shared with other screens.
    /// </summary>
    public static System.Drawing.Color GetFontColor()
    {
        return System.Drawing.Color.FromArgb(32, 77, 137);
    }
}
}
