/*
 * Keeps a fixed pool of ten expanding explosion effects. add claims a free slot, update spreads
 * each active one and retires it once it has spread far enough, and draw paints each one as four
 * copies of a sprite. The sprite is loaded once per process and shared by all instances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

class Explosion
{
   static Image explosion_img;
   /// <summary>
   /// This flag is set even when loading fails, so the sprite load is attempted only once.
   /// </summary>
   static bool  gfxloaded = false;

   private struct ExpXY 
   {
	  public bool active;
      public int  x;
      public int  y;
	  public int  dist;
   }

   ExpXY[] explo = new ExpXY[10];
	
   public Explosion()
   {
	   if(!gfxloaded)
	   {
		   try
		   {
			   explosion_img  = new Bitmap("gfx/explosion.png");
		   }
		   catch (Exception ex)
		   {
			   Console.WriteLine("Problem loading the explosion sprite");
			   Console.WriteLine(ex);
		   }
		   gfxloaded = true;
	   }
	   for(int i=0; i<explo.Length; i++)
	   {
		   explo[i] = new ExpXY();
	   }
   }
   
   public void reset()
   {
      for(int i=0; i<explo.Length; i++)
      {
			explo[i].active = false;
      }
   }
   /// <summary>
   /// Takes the first inactive slot; when all ten slots are active the new explosion is dropped.
   /// </summary>
   public void add(int x, int y)
   {
      for(int i = 0; i < explo.Length; i++)
      {
		  if(!explo[i].active)
		  {
			  explo[i].active = true;
			  explo[i].x      = x;
			  explo[i].y      = y;
			  explo[i].dist   = 2;
			  return;
		  }
      }
   }

   /// <summary>
   /// Offsets the sprite by dist down, up, right and left of the centre point, so the copies move
   /// apart as update grows dist.
   /// </summary>
   public void draw(Graphics g)
   {
	   int drawx, drawy;
	   foreach(ExpXY e in explo)
	   {
		   if(e.active)
		   {
			   drawx = e.x;
			   drawy = e.y + e.dist;
			   g.DrawImage(explosion_img,drawx,drawy);
			   
			   drawy = e.y - e.dist;
			   g.DrawImage(explosion_img,drawx,drawy);
			   
			   drawy = e.y;
			   drawx = e.x  + e.dist;
			   g.DrawImage(explosion_img,drawx,drawy);
		  
			   drawx = e.x  - e.dist;
			   g.DrawImage(explosion_img,drawx,drawy);
		   }
	   }
   }
   /// <summary>
   /// Adds 2 to each active spread and retires it once the spread passes 32. Starting at 2, the
   /// sixteenth call reaches 34 and deactivates it. Returns true if any slot was active when
   /// called.
   /// </summary>
   public bool update()
   {
	   bool retval = false;
	   
      for(int i = 0; i < explo.Length; i++)
      {
		  if(explo[i].active)
		  {
			  explo[i].dist +=2;
			  retval = true;
			  
			  if(explo[i].dist > 32)
				  explo[i].active = false;
		  }
      }
      
	  return retval;
	  
   }
}
