/*
 * Builds maps and checks that tile values stay in 0 to 2 and that every tile of value 2, counted
 * as floor, has non-empty tiles on all four sides. It also checks that regenerating the same Map
 * fifty times never leaves a floor tile with fewer than two floor neighbours.
 */
using Xunit;

public class Map_tests
{
   [Fact]
   public void create_map_closes_floor_in_walls()
   {
      Map map = new Map();
      map.create_map();
      int floors = 0;
      for(int yy = 0; yy < 30; yy++)
      {
         for(int xx = 0; xx < 40; xx++)
         {
            Assert.InRange(map.final[xx,yy], 0, 2);
            if(map.final[xx,yy] != 2)
               continue;
            ++floors;
            // These neighbour lookups have no bounds checks, so floor must also never lie on the
            // outer border, or the test throws.
            Assert.NotEqual(0, map.final[xx-1,yy]);
            Assert.NotEqual(0, map.final[xx+1,yy]);
            Assert.NotEqual(0, map.final[xx,yy-1]);
            Assert.NotEqual(0, map.final[xx,yy+1]);
         }
      }
      Assert.True(floors > 0);
   }

   [Fact]
   public void create_map_again_leaves_no_corridor_of_gone_rooms()
   {
      Map map = new Map();
      for(int i = 0; i < 50; i++)
      {
         map.create_map();
         for(int yy = 1; yy < 29; yy++)
         {
            for(int xx = 1; xx < 39; xx++)
            {
               if(map.final[xx,yy] != 2)
                  continue;
               // Counts floor neighbours; fewer than two marks a dead-end corridor.
               int next = 0;
               if(map.final[xx-1,yy] == 2)
                  ++next;
               if(map.final[xx+1,yy] == 2)
                  ++next;
               if(map.final[xx,yy-1] == 2)
                  ++next;
               if(map.final[xx,yy+1] == 2)
                  ++next;
               Assert.True(next >= 2, "dead end at " + xx + "," + yy);
            }
         }
      }
   }
}
