/*
 * Shows kana as draggable 50-by-50 label stones inside a scrolling panel and raises events when a
 * stone is clicked, entered or left. Three collections stay in step: kanaList holds the kana,
 * stoneList holds the stones in display order, and stonesByKana finds the stone for a kana when it
 * is removed. The public add, remove and arrange methods take kanaLock. Sorting stoneList with one
 * of the Compare methods and then calling ArrangeStonesAuto lays the stones out on a grid in that
 * order. Mouse handlers on each stone drag it and tell a click from a drag by a small pixel
 * threshold, and a right click on the panel opens the arrange menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using SelvoTro.KanaPuddle.KanaResource;

namespace SelvoTro.KanaPuddle.UIControls
{
    public partial class KanaBoard : UserControl
    {
        #region Private Fields

        /// <summary>
        /// The kana on the board; StoneCount and the empty checks in the arrange methods read it.
        /// </summary>
        private List<Kana> kanaList = new List<Kana>();
        /// <summary>
        /// The stones in display order: the grid layout puts stoneList[i] into grid slot i, so
        /// sorting this list is what reorders the board.
        /// </summary>
        private List<Control> stoneList = new List<Control>();
        /// <summary>
        /// Finds the stone for a kana so RemoveStone can detach and dispose it.
        /// </summary>
        private Dictionary<Kana, Control> stonesByKana = new Dictionary<Kana, Control>();

        /// <summary>
        /// Guards the three collections. A Monitor lock is reentrant, so Clear can call RemoveStone
        /// and ArrangeStonesAlignToGrid can call ArrangeStonesAuto while already holding it.
        /// </summary>
        private object kanaLock = new object();

        private Random rand = new Random();
        /// <summary>
        /// The random number drawn for each stone before a shuffle; CompareStoneByRandom sorts by it.
        /// </summary>
        private Dictionary<Control, int> randomOrder = new Dictionary<Control, int>();

        /// <summary>
        /// CreateStone gives every stone this size, and ArrangeStonesAuto sizes grid cells from it.
        /// </summary>
        private Size stoneSize = new Size(50, 50);
        private bool autoArangeStones = false;
        private bool alignStonesToGrid = false;
        /// <summary>
        /// Pixels between stones and around the edge of the grid; also used as the auto-scroll
        /// margin.
        /// </summary>
        private int stoneSpace = 10;
        private Font kanaFont;

        /// <summary>
        /// Ranking table for hiragana ids in CompareStoneByNormalOrder: a stone sorts by the index
        /// of its id in this array.
        /// </summary>
        private int[] hiraganaOrder =
        {
            0X3042, 0X3044, 0X3046, 0X3048, 0X304A, 0X304B, 0X304D, 0X304F, 0X3051, 0X3053,
            0X3055, 0X3057, 0X3059, 0X305B, 0X305D, 0X305F, 0X3061, 0X3064, 0X3066, 0X3068,
            0X306A, 0X306B, 0X306C, 0X306D, 0X306E, 0X306F, 0X3072, 0X3075, 0X3078, 0X307B,
            0X307E, 0X307F, 0X3080, 0X3081, 0X3082, 0X3084, 0X3086, 0X3088, 0X3089, 0X308A,
            0X308B, 0X308C, 0X308D, 0X308F, 0X3092, 0X3093, 0X304C, 0X304E, 0X3050, 0X3052,
            0X3054, 0X3056, 0X3058, 0X305A, 0X305C, 0X305E, 0X3060, 0X3062, 0X3065, 0X3067,
            0X3069, 0X3070, 0X3073, 0X3076, 0X3079, 0X307C, 0X3071, 0X3074, 0X3077, 0X307A,
            0X307D,
        };

        /// <summary>
        /// Same role as hiraganaOrder, for katakana ids.
        /// </summary>
        private int[] katakanaOrder =
        {
            0X30A2, 0X30A4, 0X30A6, 0X30A8, 0X30AA, 0X30AB, 0X30AD, 0X30AF, 0X30B1, 0X30B3,
            0X30B5, 0X30B7, 0X30B9, 0X30BB, 0X30BD, 0X30BF, 0X30C1, 0X30C4, 0X30C6, 0X30C8,
            0X30CA, 0X30CB, 0X30CC, 0X30CD, 0X30CE, 0X30CF, 0X30D2, 0X30D5, 0X30D8, 0X30DB,
            0X30DE, 0X30DF, 0X30E0, 0X30E1, 0X30E2, 0X30E4, 0X30E6, 0X30E8, 0X30E9, 0X30EA,
            0X30EB, 0X30EC, 0X30ED, 0X30EF, 0X30F2, 0X30F3, 0X30AC, 0X30AE, 0X30B0, 0X30B2,
            0X30B4, 0X30B6, 0X30B8, 0X30BA, 0X30BC, 0X30BE, 0X30C0, 0X30C2, 0X30C5, 0X30C7,
            0X30C9, 0X30D0, 0X30D3, 0X30D6, 0X30D9, 0X30DC, 0X30D1, 0X30D4, 0X30D7, 0X30DA,
            0X30DD,
        };

        /// <summary>
        /// Pixels the pointer may travel on either axis, measured in panel coordinates, before a
        /// press counts as a drag rather than a click.
        /// </summary>
        private int moveDelta = 4;

        /// <summary>
        /// State of the current press, shared by MouseDown, MouseMove and MouseUp: the pressed
        /// stone, the pointer offset inside it, the pointer in panel coordinates and the stone
        /// location at the moment of the press.
        /// </summary>
        private Control stoneUnderMove;
        private Point initialMouseLocationByStone;
        private Point initialMouseLocationByContainer;
        private Point initialStoneLocation;
        /// <summary>
        /// mouseDown is true between a press and its release; moved becomes true once the pointer
        /// passes moveDelta during that press.
        /// </summary>
        private volatile bool mouseDown;
        private volatile bool moved;

        #endregion private fields

        public class StoneClickedEventArgs : EventArgs
        {
            private Kana kana;

            public Kana Kana
            {
                get { return kana; }
            }

            public StoneClickedEventArgs(Kana kana)
            {
                this.kana = kana;
            }
        }

        public class MouseEnterStoneEventArgs : EventArgs
        {
            private Kana kana;

            public Kana Kana
            {
                get { return kana; }
            }

            public MouseEnterStoneEventArgs(Kana kana)
            {
                this.kana = kana;
            }
        }

        public class MouseLeaveStoneEventArgs : EventArgs
        {
            private Kana kana;

            public Kana Kana
            {
                get { return kana; }
            }

            public MouseLeaveStoneEventArgs(Kana kana)
            {
                this.kana = kana;
            }
        }

        #region Properties

        public int StoneSpace
        {
            get
            {
                return stoneSpace;
            }
            set
            {
                stoneSpace = value;
                // The margin lets the scroll range extend one gap past the farthest stone; the
                // refresh re-grids only when auto-arrange is on.
                panelContainer.SetAutoScrollMargin(stoneSpace, stoneSpace);
                RefreshStonesPosition();
            }
        }

        public bool AutoArangeStones
        {
            get
            {
                return autoArangeStones;
            }

            set
            {
                // Only stores the flag and syncs the menu check; stones do not move until the next
                // arrange, drop or resize.
                autoArangeStones = value;
                autoArrangeToolStripMenuItem.Checked = value;
            }
        }

        public bool AlignStonesToGrid
        {
            get
            {
                return alignStonesToGrid;
            }

            set
            {
                alignStonesToGrid = value;
                alignToGridToolStripMenuItem.Checked = value;
            }
        }

        public int StoneCount
        {
            get
            {
                return kanaList.Count;
            }
        }

        public Font KanaFont
        {
            get
            {
                return kanaFont;
            }

            set
            {
                kanaFont = value;

                // Existing stones take the new font here; stones created later get it from
                // CreateStone.
                foreach (Control stone in stoneList)
                    stone.Font = kanaFont;
            }
        }

        #endregion //properties

        #region Events

        public delegate void StoneClickedHandler(object sender, StoneClickedEventArgs e);

        public delegate void MouseEnterStoneHandler(object sender, MouseEnterStoneEventArgs e);

        public delegate void MouseLeaveStoneHandler(object sender, MouseLeaveStoneEventArgs e);

        public event StoneClickedHandler StoneClicked;

        public event MouseEnterStoneHandler MouseEnterStone;

        public event MouseLeaveStoneHandler MouseLeaveStone;

        #endregion //events

        #region Event handlers

        /// <summary>
        /// Raises StoneClicked only when it has subscribers; the two On methods below follow the
        /// same pattern.
        /// </summary>
        protected virtual void OnStoneClicked(StoneClickedEventArgs e)
        {
            if (StoneClicked != null)
                StoneClicked(this, e);
        }

        protected virtual void OnMouseEnterStone(MouseEnterStoneEventArgs e)
        {
            if (MouseEnterStone != null)
                MouseEnterStone(this, e);
        }

        protected virtual void OnMouseLeaveStone(MouseLeaveStoneEventArgs e)
        {
            if (MouseLeaveStone != null)
                MouseLeaveStone(this, e);
        }

        #endregion

        #region Constructors

        public KanaBoard()
        {
            InitializeComponent();

            // New stones copy kanaFont, so it starts as the control's own font.
            kanaFont = this.Font;
            // The designer leaves both menu items unchecked, so their checks are set from the
            // field defaults here.
            autoArrangeToolStripMenuItem.Checked = autoArangeStones;
            alignToGridToolStripMenuItem.Checked = alignStonesToGrid;
            panelContainer.SetAutoScrollMargin(stoneSpace, stoneSpace);
        }

        #endregion //constructors

        #region Ordering

        /// <summary>
        /// Orders stones like reading text. Stones whose tops differ by no more than half of
        /// stone1's height plus 5 pixels count as one row and sort by X; otherwise the higher stone
        /// comes first. With 50-pixel stones the offset is 30, so tops at Y 100 and 120 share a
        /// row, while Y 100 sorts before Y 140 because 100 &lt; 140 - 30.
        /// </summary>
        private int CompareStoneByLocation(Control stone1, Control stone2)
        {
            int offset = stone1.Height / 2 + 5;

            if (stone1.Location.Y < stone2.Location.Y - offset)
                return -1;

            if (stone1.Location.Y > stone2.Location.Y + offset)
                return +1;

            if (stone1.Location.X < stone2.Location.X)
                return -1;

            if (stone1.Location.X > stone2.Location.X)
                return +1;

            return 0;
        }

        /// <summary>
        /// Sorts by the raw Id of the kana held in each stone's Tag.
        /// </summary>
        private int CompareStoneByUnicodeCode(Control stone1, Control stone2)
        {
            int kanaId1 = ((Kana)stone1.Tag).Id;
            int kanaId2 = ((Kana)stone2.Tag).Id;
            return kanaId1.CompareTo(kanaId2);
        }

        /// <summary>
        /// Orders first by KanaType, then within hiragana or katakana by the id's index in the
        /// matching table; other types compare equal. Array.IndexOf gives -1 for an id missing from
        /// the table, so such a kana sorts ahead of every listed one of its type.
        /// </summary>
        private int CompareStoneByNormalOrder(Control stone1, Control stone2)
        {
            Kana kana1 = (Kana)stone1.Tag;
            Kana kana2 = (Kana)stone2.Tag;
            int result = kana1.Type.CompareTo(kana2.Type);

            if (result == 0)
            {
                switch (kana1.Type)
                {
                    case KanaType.NotKana:
                        return 0;

                    case KanaType.Hiragana:
                        int index1 = Array.IndexOf(hiraganaOrder, kana1.Id);
                        int index2 = Array.IndexOf(hiraganaOrder, kana2.Id);
                        return index1.CompareTo(index2);

                    case KanaType.Katakana:
                        int katakanaIndex1 = Array.IndexOf(katakanaOrder, kana1.Id);
                        int katakanaIndex2 = Array.IndexOf(katakanaOrder, kana2.Id);
                        return katakanaIndex1.CompareTo(katakanaIndex2);

                    default:
                        return 0;
                }
            }

            return result;
        }

        /// <summary>
        /// Shuffles with List.Sort by the number drawn for each stone, so every pair gets the same
        /// answer each time it is compared. Returning 0 for the same stone keeps Sort from seeing an
        /// item compare unequal to itself.
        /// </summary>
        private int CompareStoneByRandom(Control stone1, Control stone2)
        {
            if (stone1 == stone2)
                return 0;

            return randomOrder[stone1].CompareTo(randomOrder[stone2]);
        }

        #endregion //ordering

        #region Public Methods

        public void DisplayError(Exception ex)
        {
            // Off the UI thread, Invoke runs this same method on the thread that owns the control
            // and waits for it, so the MessageBox is shown from the UI thread. The two methods
            // below work the same way.
            if (InvokeRequired)
            {
                Invoke(new DisplayErrorDelegate(DisplayError), new object[] { ex });
                return;
            }

            MessageBox.Show(ex.Message, @"Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
        }

        public void DisplayErrorMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayErrorMessageDelegate(DisplayErrorMessage), new object[] { message });
                return;
            }

            MessageBox.Show(message, @"Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
        }

        public void DisplayMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayMessageDelegate(DisplayMessage), new object[] { message });
                return;
            }

            MessageBox.Show(message, @"Info",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }

        /// <summary>
        /// Each kana may be added once: stonesByKana.Add throws ArgumentException for a key equal
        /// to one already present. The new stone has no location set yet, so the location sort sees
        /// it at the control default of (0, 0).
        /// </summary>
        public void AddStone(Kana kana)
        {
            lock (kanaLock)
            {
                Control stone = CreateStone(kana);
                kanaList.Add(kana);
                stoneList.Add(stone);
                stonesByKana.Add((Kana)stone.Tag, stone);
                stoneList.Sort(CompareStoneByLocation);

                panelContainer.Controls.Add(stone);
                RefreshStonesPosition();
            }
        }

        /// <summary>
        /// Batch form of AddStone. Suspending the panel layout while the stones are added lays them
        /// out once instead of once per stone.
        /// </summary>
        public void AddStones(Kana[] kanaArray)
        {
            lock (kanaLock)
            {
                Control[] stones = CreateStones(kanaArray);
                kanaList.AddRange(kanaArray);

                for (int i = 0; i < stones.Length; i++)
                {
                    stoneList.Add(stones[i]);
                    stonesByKana.Add((Kana)stones[i].Tag, stones[i]);
                }
                stoneList.Sort(CompareStoneByLocation);

                panelContainer.SuspendLayout();
                panelContainer.Controls.AddRange(stones);
                panelContainer.ResumeLayout();

                RefreshStonesPosition();
            }
        }

        /// <summary>
        /// A kana with no stone is ignored. The stone leaves the panel before Dispose, so the panel
        /// never holds a disposed child.
        /// </summary>
        public void RemoveStone(Kana kana)
        {
            lock (kanaLock)
            {
                if (stonesByKana.ContainsKey(kana))
                {
                    Control stoneControl = stonesByKana[kana];
                    panelContainer.Controls.Remove(stoneControl);
                    stoneList.Remove(stoneControl);
                    stonesByKana.Remove(kana);
                    stoneControl.Dispose();

                    kanaList.Remove(kana);
                }
            }
        }

        public void Clear()
        {
            lock (kanaLock)
            {
                if (kanaList.Count > 0)
                {
                    // RemoveStone removes from kanaList, so the loop walks a copy; enumerating
                    // kanaList itself would throw InvalidOperationException after the first
                    // removal.
                    Kana[] localKanaArray = kanaList.ToArray();

                    panelContainer.SuspendLayout();

                    foreach (Kana kana in localKanaArray)
                    {
                        RemoveStone(kana);
                    }

                    panelContainer.ResumeLayout();
                }
            }
        }

        #endregion

        #region Private Methods

        private Control[] CreateStones(IEnumerable<Kana> kanaCollection)
        {
            List<Control> stoneControlList = new List<Control>();
            foreach (Kana kana in kanaCollection)
            {
                stoneControlList.Add(CreateStone(kana));
            }

            return stoneControlList.ToArray();
        }

        /// <summary>
        /// Builds one stone. Its Text is the character whose code point is the kana Id, and
        /// ConvertFromUtf32 throws for a surrogate or out-of-range value. Tag holds the kana, and
        /// the handlers and comparers cast it back.
        /// </summary>
        private Control CreateStone(Kana kana)
        {
            AntiAliasLabel label = new AntiAliasLabel();
            label.Font = kanaFont;
            label.Padding = new Padding(0);
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = char.ConvertFromUtf32(kana.Id);
            label.Size = stoneSize;
            label.BorderStyle = BorderStyle.Fixed3D;
            label.MouseUp += labelKana_MouseUp;
            label.MouseDown += labelKana_MouseDown;
            label.MouseMove += labelKana_MouseMove;
            label.MouseEnter += stone_MouseEnter;
            label.MouseLeave += stone_MouseLeave;
            label.Tag = kana;

            label.BackColor = Color.White;
            return label;
        }

        /// <summary>
        /// Reports the kana under the pointer by reading it from the stone's Tag.
        /// </summary>
        void stone_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeaveStone(new MouseLeaveStoneEventArgs((Kana)((Control)sender).Tag));
        }

        void stone_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnterStone(new MouseEnterStoneEventArgs((Kana)((Control)sender).Tag));
        }

        private void labelKana_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                stoneUnderMove = (Control)sender;
                // Brings the pressed stone to the front so it draws over any stone it crosses
                // while dragged.
                stoneUnderMove.BringToFront();

                // e.Location is relative to the stone, so adding the stone location gives the
                // pointer in panel coordinates. For example, a press at (12, 20) on a stone at
                // (100, 60) records (112, 80).
                initialMouseLocationByStone = e.Location;
                initialStoneLocation = ((Control)sender).Location;
                initialMouseLocationByContainer = Point.Add(initialStoneLocation, new Size(e.Location));

                mouseDown = true;
                moved = false;
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        private void labelKana_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (mouseDown == true)
                {
                    mouseDown = false;

                    // After a drag, re-sort by where the stones now sit and re-grid, so a stone
                    // dropped between others takes that place in the order. With both options off
                    // it stays where it was dropped.
                    if (moved == true)
                    {
                        if (autoArangeStones)
                        {
                            stoneList.Sort(CompareStoneByLocation);
                            ArrangeStonesAuto();
                        }
                        else if (alignStonesToGrid)
                        {
                            stoneList.Sort(CompareStoneByLocation);
                            ArrangeStonesAlignToGrid();
                        }
                    }
                    else
                    {
                        ((Control)sender).Location = initialStoneLocation;

                        // A press without a drag may still have nudged the stone by up to
                        // moveDelta pixels, so the line above puts it back at its starting spot.
                        // Only the left button then counts as a click.
                        if (e.Button == MouseButtons.Left)
                        {
                            Control stoneControl = (Control)sender;
                            Kana kana = (Kana)stoneControl.Tag;

                            try
                            {
                                // Errors thrown by StoneClicked subscribers are shown here, so they
                                // never reach the drag handling.
                                OnStoneClicked(new StoneClickedEventArgs(kana));
                            }
                            catch (Exception ex)
                            {
                                DisplayError(ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        private void labelKana_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (mouseDown == true)
                {
                    if (moved == false)
                    {
                        // Converts the pointer to panel coordinates and compares it with the press
                        // point. For example, going from (112, 80) to (115, 85) changes Y by 5 >
                        // 4, so the press becomes a drag.
                        Point stoneLocation = ((Control)sender).Location;
                        Point mouseLocation = Point.Add(stoneLocation, new Size(e.Location));

                        if (Math.Abs(initialMouseLocationByContainer.X - mouseLocation.X) > moveDelta
                        || Math.Abs(initialMouseLocationByContainer.Y - mouseLocation.Y) > moveDelta)
                        {
                            moved = true;
                        }
                    }

                    // Shifts the stone by how far the pointer is from the spot it grabbed, so that
                    // spot stays under the pointer. This also runs before the threshold is passed,
                    // which is why MouseUp restores the start location on a click.
                    int x = stoneUnderMove.Location.X + e.X - initialMouseLocationByStone.X;
                    int y = stoneUnderMove.Location.Y + e.Y - initialMouseLocationByStone.Y;
                    ((Control)sender).Location = new Point(x, y);
                }
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        /// <summary>
        /// Re-grids only when auto-arrange is on; align-to-grid alone does not move stones here.
        /// </summary>
        public void RefreshStonesPosition()
        {
            if (autoArangeStones)
            {
                ArrangeStonesAlignToGrid();
            }
        }

        /// <summary>
        /// Scatters stones at random, with no check for overlap. Random.Next excludes its upper
        /// bound, so with a 440 by 294 panel and 50-pixel stones the top-left corner falls in X
        /// 10..379 and Y 10..233, which keeps a stoneSpace gap from each edge.
        /// </summary>
        public void ArrangeStonesRandom()
        {
            lock (kanaLock)
            {
                ScrollableControl container = panelContainer;
                container.SuspendLayout();

                foreach (Control stoneControl in stoneList)
                {
                    int minX = stoneSpace;
                    int maxX = container.Width - stoneControl.Width - stoneSpace;
                    int minY = stoneSpace;
                    int maxY = container.Height - stoneControl.Height - stoneSpace;

                    int x = rand.Next(minX, maxX);
                    int y = rand.Next(minY, maxY);

                    stoneControl.Location = new Point(x, y);
                }

                container.ResumeLayout();
            }
        }

        /// <summary>
        /// Lays the stones out with the same grid as ArrangeStonesAuto.
        /// </summary>
        public void ArrangeStonesAlignToGrid()
        {
            lock (kanaLock)
            {
                if (kanaList.Count == 0)
                    return;

                ArrangeStonesAuto();
            }
        }

        public void ArrangeStonesAuto()
        {
            lock (kanaLock)
            {
                if (kanaList.Count == 0)
                    return;

                ScrollableControl container = panelContainer;

                // Each cell is a stone plus one gap. Adding one gap back to the working width
                // allows for the last stone in a line needing no trailing gap. With a 440-wide
                // client: 420 working, 60 per cell, (420 + 10) / 60 = 7 per line, using 7 × 50 + 6
                // × 10 = 410 pixels.
                Size workingSpace = Size.Subtract(container.ClientSize,
                    new Size(2 * stoneSpace, 2 * stoneSpace));
                Size tableOffset = Size.Add(stoneSize, new Size(stoneSpace, stoneSpace));
                int stonesPerLine = (workingSpace.Width + stoneSpace) / tableOffset.Width;

                // Keeps at least one column when the panel is narrower than one cell, which also
                // keeps the divisor below above zero.
                if (stonesPerLine < 1)
                    stonesPerLine = 1;

                container.SuspendLayout();

                for (int index = 0; index < stoneList.Count; index++)
                {
                    int stoneX = index % stonesPerLine;
                    int stoneY = index / stonesPerLine;
                    // With 7 per line, index 9 lands in column 2, row 1, at (130, 70) when
                    // unscrolled. AutoScrollPosition is zero or negative, so adding it places
                    // stones relative to the scrolled view and keeps the grid fixed in the panel
                    // content.
                    int x = stoneSpace + stoneX * tableOffset.Width + container.AutoScrollPosition.X;
                    int y = stoneSpace + stoneY * tableOffset.Height + container.AutoScrollPosition.Y;

                    stoneList[index].Location = new Point(x, y);
                }

                container.ResumeLayout();
            }
        }

        private void randomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lock (kanaLock)
            {
                // Draws a fresh number for each stone before sorting, so the comparer has one
                // fixed key per stone for this shuffle.
                randomOrder.Clear();
                foreach (Control stone in stoneList)
                    randomOrder[stone] = rand.Next();
                stoneList.Sort(CompareStoneByRandom);
                // With either layout option on, the shuffled order is shown as a grid; otherwise
                // the stones are scattered.
                if (autoArangeStones || alignStonesToGrid)
                {
                    ArrangeStonesAlignToGrid();
                }
                else
                {
                    ArrangeStonesRandom();
                }
            }
        }

        private void ascendingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lock (kanaLock)
            {
                stoneList.Sort(CompareStoneByNormalOrder);
                ArrangeStonesAuto();
            }
        }

        private void descendingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lock (kanaLock)
            {
                stoneList.Sort(CompareStoneByNormalOrder);
                // Reversing the ascending sort gives the descending order.
                stoneList.Reverse();
                ArrangeStonesAuto();
            }
        }

        private void alignToGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked when Click runs, so this reads the new
            // state. Turning the option off leaves the stones where they are.
            alignStonesToGrid = alignToGridToolStripMenuItem.Checked;
            if (alignStonesToGrid)
            {
                ArrangeStonesAlignToGrid();
            }
        }

        private void autoArrangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            autoArangeStones = autoArrangeToolStripMenuItem.Checked;
            if (autoArangeStones)
            {
                ArrangeStonesAuto();
            }
        }

        #endregion private methods

        #region Delegates

        delegate void DisplayErrorDelegate(Exception ex);

        delegate void DisplayErrorMessageDelegate(string message);

        delegate void DisplayMessageDelegate(string message);

        #endregion

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Recomputes the columns for the new width.
            if ( autoArangeStones ) ArrangeStonesAuto();
        }

        private void panelContainer_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // ContextMenuStrip.Show with a Point expects screen coordinates, so the point is
                // converted from panel coordinates.
                contextMenuStrip1.Show( panelContainer.PointToScreen(e.Location));
            }
        }
    }
}
