/*
 * Shows a 40 by 30 grid of 16 pixel tiles from a generated map, with effects started by mouse
 * clicks. A 50 ms timer advances the effects and repaints only while either one is still running.
 * Pressing N builds a new map and clears the effects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

class Game : Form
{
   Map       map;
   Explosion explosion = new Explosion();
   Teleport  teleport  = new Teleport();
   Timer     timer     = new Timer();

   public Game()
   {
      Text           = "Dungeon";
      ClientSize     = new Size(640, 480);
      DoubleBuffered = true;
      new_map();
      timer.Interval = 50;
      timer.Tick    += new EventHandler(tick);
      timer.Start();
   }

   void new_map()
   {
      map = new Map();
      map.create_map();
      explosion.reset();
      teleport.reset();
      Invalidate();
   }

   void tick(object sender, EventArgs e)
   {
      // Both updates run before the test, so each effect advances every tick; putting the two
      // calls directly in the OR would skip the teleport while an explosion runs.
      bool exploding = explosion.update();
      bool teleporting = teleport.update();
      if(exploding || teleporting)
         Invalidate();
   }

   protected override void OnKeyDown(KeyEventArgs e)
   {
      if(e.KeyCode == Keys.N)
         new_map();
   }

   protected override void OnMouseDown(MouseEventArgs e)
   {
      if(e.Button == MouseButtons.Left)
         explosion.add(e.X/16*16, e.Y/16*16);
      if(e.Button == MouseButtons.Right)
         teleport.add(e.X/16, e.Y/16);
   }

   protected override void OnPaint(PaintEventArgs e)
   {
      Graphics g = e.Graphics;
      g.Clear(Color.Black);
      for(int yy = 0; yy < 30; yy++)
      {
         for(int xx = 0; xx < 40; xx++)
         {
            if(map.final[xx,yy] == 1)
               g.FillRectangle(Brushes.Gray, xx*16, yy*16, 16, 16);
            if(map.final[xx,yy] == 2)
               g.FillRectangle(Brushes.SaddleBrown, xx*16, yy*16, 16, 16);
         }
      }
      explosion.draw(g);
      teleport.draw(g);
   }

   [STAThread]
   static void Main()
   {
      Application.Run(new Game());
   }
}
