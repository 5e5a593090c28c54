/*
 * Generates a random 40 by 30 tile layout. create_map clears the floor grid, places up to five
 * rectangular rooms and carves straight corridors from each room toward existing floor. It then
 * blanks rooms left unconnected and converts floor into final, where 2 is floor, 1 is wall and 0
 * is empty. The whole process repeats until some floor remains.
 */
using System;
using System.Collections.Generic;

class Map
{
   /// <summary>
   /// This is the output grid, indexed [x, y], and it is filled by create_map.
   /// </summary>
   public int[,] final = new int[w,h];
   /// <summary>
   /// This is the working grid: 0 is empty, 1 is a room or corridor, and 9 marks a room that
   /// checkmap found isolated.
   /// </summary>
   int[,] floor = new int[w,h];
   Random r = new Random();
   
   const int w = 40;
   const int h = 30;
   
   struct Roominfo 
   {
	  public int x;
	  public int y;
	  public int width;
	  public int height;
   }
   
   List<Roominfo> myrooms = new List<Roominfo>();
   public Map()
   {   }
   
   /// <summary>
   /// Picks a room 4 to 8 cells wide and tall and tries up to five random positions. A room only
   /// has to avoid existing floor, so rooms may touch. If all five tries fail, the room is skipped.
   /// </summary>
   void add_room()
   {
	   int rmwidth  = 4+r.Next(5);
	   int rmheight = 4+r.Next(5);
	   
	   int r_tries = 0;
	   int r_x = 0;
	   int r_y = 0;
	   bool pass = true;
	   
	   do
	   {
		    pass = true;
		    // For width 4 this gives x in 1..35, so the room ends by column 38 and both edge
		    // columns stay empty. The y range similarly keeps row 0 and the last two rows free,
		    // which checkmap's border reads depend on.
		    r_x  = 1+r.Next( w-1 - rmwidth);
		    r_y  = 1+r.Next( h-2 - rmheight);
		    
		    for(int yy = 0; yy < rmheight; yy++)
		    {
			    for(int xx = 0; xx < rmwidth; xx++)
			    {
					if(floor[ r_x+xx, r_y+yy ] != 0)
					{
						 pass = false;
						 break;
					}
				}
				if(!pass)
					break;
		    }
		    ++r_tries;
	   }
	   while(r_tries != 5 && !pass);
	   
	   if(pass)
	   {
	       Roominfo ri;
	       ri.x      = r_x;
	       ri.y      = r_y;
	       ri.width  = rmwidth;
	       ri.height = rmheight;
	       myrooms.Add(ri);
	      
	       for(int yy = 0; yy < rmheight; yy++)
	       {
		      for(int xx = 0; xx < rmwidth; xx++)
		      {
			      floor[r_x+xx, r_y+yy]  = 1;
		      }
	       }
	   }
   }

   /// <summary>
   /// For each room, shuffles its column and row offsets with 20 random swaps. In each of the four
   /// directions, it tries the shuffled lines until one has floor beyond the room. It then carves
   /// empty cells outward from the room edge up to the first non-empty cell. Corridors carved for
   /// earlier rooms count as floor for later ones.
   /// </summary>
   void add_links()
   {
	   int rmx;
	   int rmy;
	   int rmw;
	   int rmh;
	   int[] indata;
	   int[] inydata;
	   int tmp;
	   int r1,r2;
	   int ypoint, xpoint;
	   bool pass;
	   foreach(Roominfo ri in myrooms)
	   {
		   rmx = ri.x;
		   rmy = ri.y;
		   rmw = ri.width;
		   rmh = ri.height;
		   indata  = new int[rmw];
		   inydata = new int[rmh];
		   
		   for(int i=0; i<indata.Length; i++)
		   {
			   indata[i] = i;  
		   }
		   for(int i=0; i<inydata.Length; i++)
		   {
			   inydata[i] = i;  
		   }
		   
		   for(int i = 0; i<20; i++)
		   {
			   r1 = r.Next(indata.Length);
			   r2 = r.Next(indata.Length);
			   tmp = indata[r1];
			   indata[r1] = indata[r2];
			   indata[r2] = tmp;
			   
			   r1 = r.Next(inydata.Length);
			   r2 = r.Next(inydata.Length);
			   tmp = inydata[r1];
			   inydata[r1] = inydata[r2];
			   inydata[r2] = tmp;
			   
		   }
		   
		   int tries = 0;
		   pass = false;
		   foreach(int tx in indata)
		   {
			   xpoint = tx + rmx;
			   for(int yy = 1; yy< rmy; yy++)
			   {
				   if( floor[xpoint,rmy - yy]==1)
				   {
					   pass = true;
					   break;
				   }
			   }
			   if(pass)
			   {
				   ++tries;
				   for(int yy = 1; yy< rmy; yy++)
				   {
					   if( floor[xpoint,rmy - yy]!=0)
						   break;
					   floor[xpoint,rmy - yy] = 1;
				   }
				   break;
			   }
		   }
		   
		   pass = false;
		   foreach(int tx in indata)
		   {
			   xpoint = tx + rmx;
			   for(int yy = (rmy+rmh); yy<h; yy++)
			   {
				   if( floor[xpoint,yy]==1)
				   {
					   pass = true;
					   break;
				   }
			   }
			   if(pass)
			   {
				   ++tries;
				   for(int yy = (rmy+rmh); yy<h; yy++)
				   {
					   if( floor[xpoint,yy]!=0)
						   break;
					   floor[xpoint,yy] = 1;
				   }
				   break;
			   }
		   }
		   
		   pass = false;
		   foreach(int ty in inydata)
		   {
			   ypoint = ty + rmy;
			   for(int xx = 1; xx< rmx; xx++)
			   {
				   if( floor[rmx-xx,ypoint]==1)
				   {
					   pass = true;
					   break;
				   }
			   }
			   if(pass)
			   {
				   ++tries;
				   for(int xx = 1; xx< rmx; xx++)
				   {
					   if( floor[rmx-xx,ypoint]!=0)
						   break;
					   floor[rmx-xx,ypoint] = 1;
				   }
				   break;
			   }
		   }
		   
		   
		   pass = false;
		   foreach(int ty in inydata)
		   {
			   ypoint = ty + rmy;
			   for(int xx = (rmx+rmw); xx< w; xx++)
			   {
				   if( floor[xx,ypoint]==1)
				   {
					   pass = true;
					   break;
				   }
			   }
			   if(pass)
			   {
				   ++tries;
				   for(int xx = (rmx+rmw); xx< w; xx++)
				   {
					   if( floor[xx,ypoint]!=0)
						   break;
					   floor[xx,ypoint] = 1;
				   }
				   break;
			   }
		   }
	   }
   }
   
   /// <summary>
   /// Counts floor cells in the one-cell ring around each room. A room with none is filled with 9,
   /// which addwalls treats as neither floor nor empty, so that room leaves nothing in final.
   /// </summary>
   void checkmap()
   {
   int count;
	   foreach(Roominfo ri in myrooms)
	   {
		   count = 0;
		   for(int i = 0; i < ri.height+2; i++)
		   {
			   if(floor[ri.x-1,ri.y+i-1]==1)
				   count++;
			   if(floor[ri.x+ri.width,ri.y+i-1]==1)
				   count++;
		   }
		   for(int i = 0; i < ri.width+2; i++)
		   {
			   if(floor[ri.x+i-1,ri.y-1]==1)
				   count++;
			   if(floor[ri.x+i-1,ri.y+ri.height]==1)
				   count++;
		   }
		   if(count == 0)
		   {
			   for(int yy = ri.y; yy<ri.y+ri.height; yy++)
			   {
				   for(int xx=ri.x; xx < ri.x+ri.width; xx++)
				   {
					   floor[xx,yy] = 9;
				   }
			   }
		   }
	   }
	   
   }
   
   /// <summary>
   /// Returns true if any cell still holds 1; create_map starts over when this is false.
   /// </summary>
   bool rooms()
   {
	   for(int yy = 0; yy<h; yy++)
	   {
		   for(int xx = 0; xx<w; xx++)
		   {
			   if(floor[xx,yy] == 1)
					return true;
		   }
	   }
	   return false;
   }
   
   /// <summary>
   /// Marks each empty cell that is orthogonally next to floor as wall 1, and each floor cell as 2.
   /// Diagonal neighbours get no wall.
   /// </summary>
   void addwalls()
   {
	   for(int yy = 0; yy<h; yy++)
	   {
		   for(int xx = 0; xx<w; xx++)
		   {
			   if(xx+1< w)
			   {
			      if((floor[xx,yy]==0 && floor[xx+1,yy] == 1))
			      {
			    	  final[xx,yy] = 1;
			      } 
			      if((floor[xx,yy]==1 && floor[xx+1,yy] == 0))
			      {
			    	  final[xx+1,yy] = 1;
			      } 
			   }
			   if(yy+1< h)
			   {
			      if((floor[xx,yy]==0 && floor[xx,yy+1] == 1))
			      {
			    	  final[xx,yy] = 1;
			      } 
			      if((floor[xx,yy]==1 && floor[xx,yy+1] == 0))
			      {
			    	  final[xx,yy+1] = 1;
			      } 
			   }
				
			   if(floor[xx,yy]==1)
			   {
				  final[xx,yy] = 2;
			   }
		   }
	   }
   }
   public void create_map()
   {
	   int count = 0;
	   while(true)
	   {
		   for(int yy = 0; yy<h; yy++)
		   {
			   for(int xx = 0; xx<w; xx++)
			   {
				    floor[xx,yy] = 0;
				    final[xx,yy] = 0;
			   }
		   }
		   myrooms.Clear();
		   for(int i = 0; i < 5; i++)
		   {
			   add_room();
		   }
		   add_links();
		   checkmap();
		   addwalls();
		   if(rooms())
		   	break;
		   ++count;
	   }
   }
}
