/*
 * Draws a blue face with two wheat eyes whose brown pupils shift toward watchPoint. Callers set
 * watchLocation before calling draw, which reads it through getEyeballLocation for each eye.
 */
using System.Drawing;

namespace MouseWatcher
{
    public class Watcher
    {
        private Point watchPoint;
        public Point watchLocation
        {
            get
            {
                return watchPoint;
            }
            set
            {
                watchPoint = value;
            }
        }

        /// <summary>
        /// Coordinates are fixed, so the face always fills the 100x100 area at the Graphics origin,
        /// whatever its size.
        /// </summary>
        public void draw(Graphics g)
        {
            Brush brush = new SolidBrush(Color.Blue);
            g.FillEllipse(brush, 0, 0, 100, 100);
            brush.Dispose();

            brush = new SolidBrush(Color.Wheat);
            g.FillEllipse(brush, 20, 20, 20, 40);
            g.FillEllipse(brush, 60, 20, 20, 40);
            brush.Dispose();

            brush = new SolidBrush(Color.Brown);
            int locationX;
            int locationY;
            getEyeballLocation(20,20,20,40,out locationX,out locationY);
            g.FillEllipse(brush,locationX,locationY , 10, 10);

            getEyeballLocation(60,20,20,40,out locationX,out locationY);
            g.FillEllipse(brush, locationX,locationY, 10, 10);
            brush.Dispose();
        }

        /// <summary>
        /// Returns the pupil's top-left corner as the eye's centre moved toward watchPoint, with
        /// the offset clamped on each axis.
        /// </summary>
        private void getEyeballLocation(int topX,int topY,int width,int height, out int locationX, out int locationY)
        {

            int halfWidth = width / 2;
            int halfHeight = height / 2;
            int middleX = topX + halfWidth;
            int middleY = topY + halfHeight;
            int disX = watchPoint.X - middleX;
            // Caps keep the 10-pixel pupil inside the eye; e.g. eye (20,20,20,40), centre (30,40),
            // point (100,40): disX 70 caps to -1, so locationX is 29.
            if (disX > halfWidth - 11) disX = halfWidth - 11;
            if (disX < -halfWidth) disX = -halfWidth + 1;

            int disY = watchPoint.Y - middleY;
            if (disY > halfHeight - 11) disY = halfHeight - 11;
            if (disY < -halfHeight) disY = -halfHeight + 1;
            locationX = middleX + disX;
            locationY = middleY + disY;
        }
    }
}
