/*
 * Keeps a pool of five rising teleport effects. add places one at a tile position, update moves
 * each active one upward and retires it past the top, and draw paints each active one with a
 * sprite loaded once per process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

class Teleport
{
   static Image teleport_img;
   static bool  gfxloaded = false;
   
   struct TeleXY 
   {
	  public bool active;
      public int  x;
      public int  y;
   }

   TeleXY[] tele = new TeleXY[5];
	
   public Teleport()
   {
	   if(!gfxloaded)
	   {
		   try
		   {
			   teleport_img  = new Bitmap("gfx/teleport.gif");
		   }
		   catch (Exception ex)
		   {
			   Console.WriteLine("Problem loading the teleport sprite");
			   Console.WriteLine(ex);
		   }
		   gfxloaded = true;
	   }
      for(int i=0; i<tele.Length; i++)
      {			
		   tele[i] = new TeleXY();
      }
   }
   
   public void reset()
   {
      for(int i=0; i<tele.Length; i++)
      {
			tele[i].active = false;
      }
   }
   public void add(int x, int y)
   {
      for(int i = 0; i < tele.Length; i++)
      {
		  if(!tele[i].active)
		  {
			  tele[i].active = true;
			  // Converts tile coordinates to pixels at 16 per tile. When all five slots are
			  // active, the call is ignored.
			  tele[i].x      = x*16;
			  tele[i].y      = y*16;
			  return;
		  }
      }
   }

   public void draw(Graphics g)
   {
	   foreach(TeleXY e in tele)
	   {
		   if(e.active)
		   {
			   g.DrawImage(teleport_img,e.x,e.y);
		   }
	   }
   }
   public bool update()
   {
	   bool retval = false;
      for(int i = 0; i < tele.Length; i++)
      {
		  if(tele[i].active)
		  {
			  // Rises 4 pixels per call. Starting from tile row 2 (pixel 32), the ninth call
			  // reaches -4 and deactivates it.
			  tele[i].y -=4;
			  if(tele[i].y < 0)
				  tele[i].active = false;
			  
			  retval = true;
		  }
      }
	  return retval;
   }
}
