/*
 * Draws a thin two-pixel separator line, horizontal or vertical, as a WinForms control. The line
 * type picks the colour of a pen held in a field. The polarity decides which axis OnPaint draws
 * along and which dimension OnSizeChanged pins to 2 pixels. Changing either property replaces the
 * pen or resizes the control, then invalidates it so the next paint shows the change. Text, tab
 * stop and tab index members are hidden from the designer and editor, with Text always read as
 * empty and TabStop held false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalsaRix.Controls
{
    public class BorderLine : System.Windows.Forms.Control
    {
        #region Enumerations
        /// <summary>
        /// Each value selects its own fixed pen colour in the BorderLineType setter; a value
        /// outside these three leaves the current pen in place.
        /// </summary>
        public enum LineType
        {
            Classic,
            Modern,
            Pop
        }

        /// <summary>
        /// Horizontal keeps the control 2 pixels high; Vertical keeps it 2 pixels wide.
        /// </summary>
        public enum LinePolarity
        {
            Horizontal,
            Vertical
        }
        #endregion
        ///////////////////////////////////////////////////////
        #region Disposing
        protected override void Dispose(bool disposing)
        {
            // The pen is released whether disposing is true or false, because it is created and
            // held only by this control.
            DestroyGraphicObjects();

            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        ///////////////////////////////////////////////////////
        #region Design
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        ///////////////////////////////////////////////////////
        #region Constructor
        public BorderLine()
        {
            InitializeComponent();

            // This white pen is short-lived: assigning BorderLineType below disposes it and
            // creates the Classic pen.
            linePen = new System.Drawing.Pen(Color.White);

            lineType = BorderLine.LineType.Classic;
            linePolarity = LinePolarity.Horizontal;
            // Going through the setter rather than the field is what builds the Classic pen.
            BorderLineType = lineType;

            TabStop = false;
            base.Text = "";
        }
        #endregion
        ///////////////////////////////////////////////////////
        private void DestroyGraphicObjects()
        {
            // Only disposes: the field still refers to the disposed pen, so a new pen must be
            // assigned straight after, as the BorderLineType setter does.
            if (linePen != null) linePen.Dispose();
        }

        #region BorderLineType
        /// <summary>Sets the type of the border line.</summary>
        public BorderLine.LineType BorderLineType
        {
            get { return lineType; }
            set 
            {
                lineType = value;

                // Each known type disposes the old pen before creating its own, so repeated
                // assignments do not pile up pens. For an out-of-range value, the default branch
                // keeps the previous pen while lineType still stores the new value.
                switch (lineType)
                {
                    case LineType.Classic:
                        DestroyGraphicObjects();
                        linePen = new System.Drawing.Pen(Color.FromArgb(160, 160, 160));
                        break;
                    case LineType.Modern:
                        DestroyGraphicObjects();
                        linePen = new System.Drawing.Pen(Color.FromArgb(213, 223, 229));
                        break;
                    case LineType.Pop:
                        DestroyGraphicObjects();
                        linePen = new System.Drawing.Pen(Color.FromArgb(224, 224, 224));
                        break;
                    default:
                        break;
                }

                Invalidate();
            }
        }
        #endregion

        #region BorderLinePolarity
        /// <summary>Sets the polarity of the border line.</summary>
        public BorderLine.LinePolarity BorderLinePolarity
        {
            get { return linePolarity; }
            set
            {
                // Setting the polarity the line already has changes nothing.
                if (linePolarity == value) return;
                linePolarity = value;
                // Swaps width and height so a 100x2 horizontal line becomes a 2x100 vertical one.
                Size = new Size(Height, Width);
                Invalidate();
            }
        }
        #endregion

        #region OnSizeChanged
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (linePolarity == LinePolarity.Horizontal)
            {
                // Setting Height raises OnSizeChanged again, which then finds 2 and stops, so the
                // height settles at 2 whatever was requested; a requested 100x40 horizontal line
                // ends up 100x2.
                if (Height > 2 || Height < 2)
                    Height = 2;
            }
            else if (linePolarity == LinePolarity.Vertical)
            {
                // Same rule on the other axis: a vertical line keeps its height, but its width is
                // forced back to 2.
                if (Width > 2 || Width < 2)
                    Width = 2;
            }
        }
        #endregion
        ///////////////////////////////////////////////////////
        #region Text
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        public override string Text
        {
            // Only the getter is overridden, so the base setter still runs (the constructor uses
            // it), but reads always yield an empty string.
            get { return ""; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                // The assigned value is ignored, so the control can never become a tab stop.
                base.TabStop = false;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public event EventHandler TabStopChanged
        {
            add
            {
                base.TabStopChanged += value;
            }

            remove
            {
                base.TabStopChanged -= value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public event EventHandler TabIndexChanged
        {
            add
            {
                base.TabIndexChanged += value;
            }

            remove
            {
                base.TabIndexChanged -= value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public event EventHandler TextChanged
        {
            add
            {
                base.TextChanged += value;
            }

            remove
            {
                base.TextChanged -= value;
            }
        }


        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public int TabIndex
        {
            get
            {
                return base.TabIndex;
            }
            set
            {
                base.TabIndex = value;
            }
        }
        #endregion

        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The two lines fill exactly the 2-pixel thickness that OnSizeChanged enforces: the
            // typed pen on row 0 (or column 0) and a white line beside it on row 1 (or column 1).
            if (BorderLinePolarity == LinePolarity.Horizontal)
            {
                e.Graphics.DrawLine(System.Drawing.Pens.White, 0, 1, ClientSize.Width, 1);
                e.Graphics.DrawLine(linePen, 0, 0, ClientSize.Width, 0);
            }
            else if (BorderLinePolarity == LinePolarity.Vertical)
            {
                e.Graphics.DrawLine(System.Drawing.Pens.White, 1, 0, 1, ClientSize.Height);
                e.Graphics.DrawLine(linePen, 0, 0, 0, ClientSize.Height);
            }
        }
        #endregion
        ///////////////////////////////////////////////////////
        System.ComponentModel.IContainer components;
        BorderLine.LineType lineType;
        BorderLine.LinePolarity linePolarity;
        /// <summary>
        /// Replaced by the BorderLineType setter and disposed in Dispose; OnPaint uses it without a
        /// null check.
        /// </summary>
        System.Drawing.Pen linePen;
    }
}
