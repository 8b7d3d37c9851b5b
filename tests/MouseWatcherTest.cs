using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class MouseWatcherTest
    {
        private MouseWatcher.MouseWatcher form;
        private Thread uiThread;

        // Starts the form as its Main does, with Application.Run, on a thread of its own.
        public MouseWatcherTest()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            uiThread = new Thread(delegate ()
            {
                form = new MouseWatcher.MouseWatcher();
                form.Shown += delegate { shown.Set(); };
                Application.Run(form);
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            Assert.True(shown.WaitOne(10000), "the form did not open");
            // Mono takes the window's first position from the X server just after it is shown: act a
            // moment later, as a user would.
            Thread.Sleep(1000);
        }

        private void OnForm(MethodInvoker call)
        {
            form.Invoke(call);
        }

        // Raises a mouse event through the form's own event, at a point on the screen.
        private void Mouse(string on, Point screen)
        {
            OnForm(delegate
            {
                Point client = form.PointToClient(screen);
                typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, client.X, client.Y, 0) });
            });
        }

        // The leftmost x of the pupils' colour in the form's own paint, in the left and the right eye,
        // each of which spans x 20..40 and 60..80, y 20..60.
        private int[] Pupils()
        {
            int[] left = { int.MaxValue, int.MaxValue };
            Bitmap picture = new Bitmap(100, 100);
            OnForm(delegate { form.DrawToBitmap(picture, new Rectangle(0, 0, 100, 100)); });
            for (int x = 0; x < 100; x++)
                for (int y = 0; y < 100; y++)
                    if (picture.GetPixel(x, y).ToArgb() == Color.Brown.ToArgb())
                    {
                        int eye = x < 50 ? 0 : 1;
                        Assert.InRange(x, 20 + 40 * eye, 40 + 40 * eye);
                        Assert.InRange(y, 20, 60);
                        left[eye] = System.Math.Min(left[eye], x);
                    }
            return left;
        }

        [Fact]
        public void PupilsFollowThePointerInsideTheEyes()
        {
            OnForm(delegate { form.Location = new Point(300, 200); Cursor.Position = new Point(100, 240); });
            Thread.Sleep(500);
            int[] lookingLeft = Pupils();
            OnForm(delegate { Cursor.Position = new Point(700, 240); });
            Thread.Sleep(500);
            int[] lookingRight = Pupils();
            OnForm(form.Close);

            Assert.True(lookingLeft[0] < lookingRight[0] && lookingLeft[1] < lookingRight[1]);
        }

        [Fact]
        public void DragCentresTheWindowOnThePointerUntilMouseUp()
        {
            Mouse("OnMouseDown", new Point(50, 50));
            Mouse("OnMouseMove", new Point(400, 300));
            Assert.Equal(new Rectangle(350, 250, 100, 100), form.Bounds);
            Mouse("OnMouseUp", new Point(400, 300));
            Mouse("OnMouseMove", new Point(200, 100));
            Assert.Equal(new Rectangle(350, 250, 100, 100), form.Bounds);
            OnForm(form.Close);
        }

        [Fact]
        public void ExitAnimatesToTheUpperCornerAndCloses()
        {
            Point closedAt = Point.Empty;
            OnForm(delegate { form.FormClosing += delegate { closedAt = form.Location; }; });
            OnForm(delegate { form.ContextMenu.MenuItems[0].PerformClick(); });

            Assert.True(uiThread.Join(10000), "the form did not close");
            Assert.Equal(new Point(1, 1), closedAt);
        }
    }
}
