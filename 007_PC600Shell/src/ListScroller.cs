/*
 * Turns press-and-hold on a set of image buttons into repeated presses, so a held scroll arrow
 * keeps scrolling a list. Attach takes the buttons, keeps one timer slot per button at the same
 * index, and hooks mouse down and up on each. Mouse down starts a timer for the pressed button.
 * Its ticks call the button's protected OnMouseDown through cached reflection and ask for the idle
 * timer to be reset, so the backlight stays on while scrolling. Mouse up stops every running
 * timer. AutoScrollingChanged reports start and stop, and m_pressedDown blocks a second hold while
 * one is active.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;
using NETLogger;

namespace PC600.Shell
{
    internal class ListScroller 
    {
        // Controls
        private List<ImageButton> m_list;
        /// <summary>
        /// Parallel to m_list: the timer at index i belongs to the button at index i, and
        /// b_MouseDown replaces that slot on each press.
        /// </summary>
        private List<Timer> m_timerList;

        // Cached event handlers
        private List<MethodInfo> m_callbacks;        
        /// <summary>
        /// Milliseconds between repeated presses, read once in Attach.
        /// </summary>
        private int m_scrollInterval;

        // Cached methods
        private static MethodInfo imageButtonCallback;
        /// <summary>
        /// One shared argument array holding a MouseEventArgs with no button and zero coordinates,
        /// passed on every simulated press.
        /// </summary>
        private static object [] emptyParams;

        // Pub-Sub
        [EventPublication("event:AutoScrollingChanged")]
        public event EventHandler<OpenNETCF.GenericEventArgs<bool>> AutoScrollingChanged;
        /// <summary>
        /// Raised on each repeat tick. The backlight filter's matching subscription calls its
        /// Reset.
        /// </summary>
        [EventPublication("event:ResetIdleTimerRequested")]
        public event EventHandler ResetIdleTimerRequested;

        //Flag used to stop a second try to use Scroll control.
        private bool m_pressedDown;

        public void Attach(List<ImageButton> list)
        {
            m_list = list;
            // Falls back to 750 ms when the data service has no system info yet.
            m_scrollInterval = RootWorkItem.Services.Get<IDataService>().GetSystemInfo() != null ?
                RootWorkItem.Services.Get<IDataService>().GetSystemInfo().AutoScrollInterval : 750;


            m_timerList = new List<Timer>(m_list.Count);
            m_callbacks = new List<MethodInfo>(m_list.Count);
            

            // Setup our caches
            if (imageButtonCallback == null)
            {
                // Fetched once for all instances, because the field is static. OnMouseDown is
                // non-public, so it is reached through reflection.
                imageButtonCallback = typeof(ImageButton).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                emptyParams = new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0) };
            }



            foreach (ImageButton btn in m_list)
            {

               btn.MouseUp += new MouseEventHandler(b_MouseUp);
               btn.MouseDown += new MouseEventHandler(b_MouseDown);

               // A placeholder that keeps the indexes aligned. A press swaps in a fresh timer.
               m_timerList.Add(new System.Windows.Forms.Timer());


            }

        }

        /// <summary>
        /// Clears the item timer on mouse up event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void b_MouseUp(object sender, MouseEventArgs e)
        {

            // Stops every timer still running, not only the one for the released button, so any
            // hold in progress ends.
            foreach (Timer t in m_timerList)
            {
                if (t.Enabled)
                {
                    t.Enabled = false;
                    t.Dispose();

                }
            }

            if (AutoScrollingChanged != null)
            {
                AutoScrollingChanged(this, new OpenNETCF.GenericEventArgs<bool>(false));
                m_pressedDown = false;
            }
        }

        /// <summary>
        /// starts the item timer
        /// scrolls the list of product items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void b_MouseDown(object sender, MouseEventArgs e)
        {
            // A hold already in progress wins, and further presses are ignored until the scroll
            // ends.
            if (m_pressedDown)
            {
                return;
            }

            ImageButton clicked = sender as ImageButton;

            int index = m_list.IndexOf(clicked);
            
            // Only buttons from the attached list count, and only while their parent is alive and
            // shown.
            if (index != -1 && clicked != null && !clicked.Parent.IsDisposed  && clicked.Parent.Visible)
            {
                //Add a new timer attached to the individual image button
                //and enable setting the scroll interval.
                m_timerList[index] = new System.Windows.Forms.Timer();
                // The first repeat comes one interval after the press. For example, with 750 ms,
                // holding for two seconds gives simulated presses at 0.75 s and 1.5 s.
                m_timerList[index].Enabled = true;
                m_timerList[index].Interval = m_scrollInterval;
               

                if (AutoScrollingChanged != null)
                {
                    AutoScrollingChanged(this, new OpenNETCF.GenericEventArgs<bool>(true));
                    m_pressedDown = true;
                }

                //Tick handler for the timer attached to this particular control.
                m_timerList[index].Tick += new EventHandler(delegate(Object a, EventArgs d)
                    {
                        // The closure holds this press's button and index, so each tick acts on
                        // the button that started it.
                        if (clicked.Enabled && clicked.Visible)
                        {
                            // Checking Enabled skips a tick that arrives after the timer was
                            // stopped.
                            if (imageButtonCallback != null && m_timerList[index].Enabled)
                            {
                                imageButtonCallback.Invoke(clicked, emptyParams);
                            }
                            if (ResetIdleTimerRequested != null)
                            {
                                ResetIdleTimerRequested(this, null);
                            }
                        }
                        else //update timers and reset button state
                        {
                            // A button that becomes disabled or hidden mid-hold ends the scroll
                            // itself: its timer stops, its drawn state returns to up, and
                            // scrolling-off is announced.
                            m_timerList[index].Enabled = false;
                            m_timerList[index].Dispose();
                            clicked.ButtonState = ButtonState.Up;

                            if (AutoScrollingChanged != null)
                            {
                                AutoScrollingChanged(this, new OpenNETCF.GenericEventArgs<bool>(false));
                                m_pressedDown = false;
                            }
                        }
                    });

            }
        }

    }

}
