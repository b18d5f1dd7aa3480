/*
 * Finds colliding actors on each update and tells both of them. Update rewinds game.actor_manager
 * and then tests every unordered pair of actors once. A pair is tested only if the two actors are
 * on different teams and both have IsDetected set. The first actor's CollMethod chooses between a
 * bounding-rectangle overlap and a per-point test inside the overlap. Bounds come from
 * Canvas.Left/Top and Width/Height of each design's Control, so designs need explicit sizes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using FEngine.Peripherals;


namespace FEngine
{
    public class CollisionManager
    {
        protected Game game;

        public CollisionManager(Game g)
        {
            game = g;
        }

        public void Update()
        {
            game.actor_manager.Rewind();
            MonitorCollisions();
        }

        public bool CheckBBCollision(ActorGraphic ag1, ActorGraphic ag2)
        {
            Rect rInter = UserControlBounds(ag1.Design.Control);
            Rect r2 = UserControlBounds(ag2.Design.Control);
            // Rect.Intersect leaves Rect.Empty only when the rectangles do not meet. Touching
            // rectangles give a zero-width result, so boxes spanning x 0 to 30 and x 30 to 60
            // count as a hit.
            rInter.Intersect(r2);

            if (rInter == Rect.Empty)
                return false;
            else
                return true;
        }

        public bool CheckPPCollision(ActorGraphic ag1, ActorGraphic ag2)
        {
            Rect rInter = UserControlBounds(ag1.Design.Control);
            Rect r2 = UserControlBounds(ag2.Design.Control);

            rInter.Intersect(r2);

            if (rInter == Rect.Empty)
                return false;

            bool hit = false;
            Point pt = new Point();

            // The scan visits whole-unit points across the overlap and stops at the first point
            // inside both sprites. A zero-width overlap runs no iterations, so sprites that only
            // touch do not hit here.
            for (int h = Convert.ToInt32(rInter.X); h < Convert.ToInt32(rInter.X + rInter.Width); h++)
            {
                for (int k = Convert.ToInt32(rInter.Y); k < Convert.ToInt32(rInter.Y + rInter.Height); k++)
                {
                    pt.X = h;
                    pt.Y = k;

                    // pt is a struct passed by value, so the shift to local coordinates inside
                    // CheckCollisionPoint does not reach the second call.
                    if (CheckCollisionPoint(pt, ag1.Design) && CheckCollisionPoint(pt, ag2.Design))
                    {
                        hit = true;
                        break;
                    }
                }

                if (hit) break;
            }

            return hit;
        }

        public bool CheckCollisionPoint(Point pt, ISpriteDesign design)
        {
            bool collision;

            if (design.FrameworkElement is Image)
            {
                WriteableBitmap bitmap = GetWriteableBitmap(design.FrameworkElement);
                int bitmapWidth = bitmap.PixelWidth;
                int[] pixels = new int[bitmapWidth * bitmap.PixelHeight];
                // Pbgra32 uses four bytes per pixel, so each int holds one pixel and the stride is
                // the width times 4. A value of 0 is a fully transparent pixel.
                bitmap.CopyPixels(pixels, bitmapWidth * 4, 0);

                double x1 = Convert.ToDouble(design.Control.GetValue(Canvas.LeftProperty));
                double y1 = Convert.ToDouble(design.Control.GetValue(Canvas.TopProperty));

                pt.X = pt.X - x1;
                pt.Y = pt.Y - y1;

                // The index is row-major: local point (3, 2) in a bitmap 10 wide is pixel 10 * 2 +
                // 3 = 23.
                int position = Convert.ToInt32(bitmapWidth * pt.Y + pt.X);

                collision = !(pixels[position] == 0);
            }
            else
            {
                // TranslatePoint moves pt from map coordinates to element coordinates, and HitTest
                // returns null when no part of the element lies there.
                var itemsAtPoint = VisualTreeHelper.HitTest(design.FrameworkElement, game.MapCanvas.TranslatePoint(pt, design.FrameworkElement));
                collision = itemsAtPoint != null;
            }

            return collision;
        }

        WriteableBitmap GetWriteableBitmap(FrameworkElement control)
        {
            // At 96 DPI, one bitmap pixel equals one layout unit, so local coordinates index the
            // pixels directly.
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)control.ActualWidth, (int)control.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(control);
            return new WriteableBitmap(bitmap);
        }

        Rect UserControlBounds(FrameworkElement control)
        {
            Point p1 = new Point(Convert.ToDouble(control.GetValue(Canvas.LeftProperty)), Convert.ToDouble(control.GetValue(Canvas.TopProperty)));
            Point p2 = new Point(Convert.ToDouble(control.GetValue(Canvas.LeftProperty)) + control.Width, Convert.ToDouble(control.GetValue(Canvas.TopProperty)) + control.Height);
            return new Rect(p1, p2);
        }

        private void MonitorCollisions()
        {
            for (int i = 0; i < game.actor_manager.Actors.Count; i++)
            {
                for (int j = i + 1; j < game.actor_manager.Actors.Count; j++)
                {
                    if (game.actor_manager.Actors[i].Team != game.actor_manager.Actors[j].Team &&
                         game.actor_manager.Actors[i].IsDetected == true &&
                         game.actor_manager.Actors[j].IsDetected == true)
                    {
                        bool collision;

                        if (game.actor_manager.Actors[i].CollMethod == collision_method_t.BOUNDING_BOX)
                            collision = CheckBBCollision(game.actor_manager.Actors[i].Agraph, game.actor_manager.Actors[j].Agraph);
                        else
                            collision = CheckPPCollision(game.actor_manager.Actors[i].Agraph, game.actor_manager.Actors[j].Agraph);

                        if (collision)
                        {
                            game.actor_manager.Actors[i].Collision(game.actor_manager.Actors[j], 0);
                            game.actor_manager.Actors[j].Collision(game.actor_manager.Actors[i], 0);
                        }
                    }
                }
            }
        }
    }
}
