using System;
using System.Drawing;
using System.Windows.Forms;

class Teleport
{
   static Image explosion_img;
   static bool  gfxloaded = false;
   
   struct ExpXY 
   {
	  public bool active;
      public int  x;
      public int  y;
   }

   ExpXY[] explo = new ExpXY[5];
	
   public Teleport()
   {
	   if(!gfxloaded)
	   {
		   try
		   {
			   explosion_img  = new Bitmap("gfx/teleport.gif");
		   }
		   catch (Exception ex)
		   {
			   Console.WriteLine("Problem loading the teleport sprite");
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
   public void add(int x, int y)
   {
      for(int i = 0; i < explo.Length; i++)
      {
		  if(!explo[i].active)
		  {
			  explo[i].active = true;
			  explo[i].x      = x*16;
			  explo[i].y      = y*16;
			  return;
		  }
      }
   }

   public void draw(Graphics g)
   {
	   foreach(ExpXY e in explo)
	   {
		   if(e.active)
		   {
			   g.DrawImage(explosion_img,e.x,e.y);
		   }
	   }
   }
   public bool update()
   {
	   bool retval = false;
      for(int i = 0; i < explo.Length; i++)
      {
		  if(explo[i].active)
		  {
			  explo[i].y -=4;
			  if(explo[i].y < 0)
				  explo[i].active = false;
			  
			  retval = true;
		  }
      }
	  return retval;
   }
}
