/*
 * Draws the effects onto an offscreen 640 by 480 black bitmap and checks chosen pixels for each
 * sprite's colour. The checks pin down how far the effects move, how many update calls they last
 * and how many can run at once.
 */
using System.Drawing;
using Xunit;

public class Effect_tests
{
   static Bitmap draw(Explosion explosion, Teleport teleport)
   {
      Bitmap b = new Bitmap(640, 480);
      using(Graphics g = Graphics.FromImage(b))
      {
         g.Clear(Color.Black);
         if(explosion != null)
            explosion.draw(g);
         if(teleport != null)
            teleport.draw(g);
      }
      return b;
   }

   static bool sprite_at(Bitmap b, Color sprite, int x, int y)
   {
      return b.GetPixel(x, y).ToArgb() == sprite.ToArgb();
   }

   [Fact]
   public void explosion_bursts_four_ways_ends_past_32_px_and_runs_ten_at_once()
   {
      Explosion explosion = new Explosion();
      Color sprite = new Bitmap("gfx/explosion.png").GetPixel(0, 0);
      explosion.add(64, 64);
      // Eight updates into the sixteen the burst lasts, each arm sits 18 pixels out from the
      // centre, and the centre itself is empty.
      for(int i = 0; i < 8; i++)
         Assert.True(explosion.update());
      Bitmap b = draw(explosion, null);
      Assert.True(sprite_at(b, sprite, 64, 64+18));
      Assert.True(sprite_at(b, sprite, 64, 64-18));
      Assert.True(sprite_at(b, sprite, 64+18, 64));
      Assert.True(sprite_at(b, sprite, 64-18, 64));
      Assert.False(sprite_at(b, sprite, 64, 64));
      for(int i = 8; i < 16; i++)
         Assert.True(explosion.update());
      // The seventeenth update returns false, and nothing is left 34 pixels out.
      Assert.False(explosion.update());
      Assert.False(sprite_at(draw(explosion, null), sprite, 64, 64+34));

      explosion.add(64, 64);
      // reset drops the earlier burst, so only the eleven added next remain; the tenth, at x 432,
      // is drawn and the eleventh, at x 480, is not.
      explosion.reset();
      for(int i = 0; i < 11; i++)
         explosion.add(i * 48, 400);
      b = draw(explosion, null);
      Assert.False(sprite_at(b, sprite, 64, 66));
      Assert.True(sprite_at(b, sprite, 9 * 48, 402));
      Assert.False(sprite_at(b, sprite, 10 * 48, 402));
   }

   [Fact]
   public void teleport_rises_until_it_leaves_the_top_and_runs_five_at_once()
   {
      Teleport teleport = new Teleport();
      Color sprite = new Bitmap("gfx/teleport.gif").GetPixel(0, 0);
      // Tile 3,2 maps to pixel 48,32, and before any update the sprite covers rows 32 to 47.
      teleport.add(3, 2);
      Bitmap b = draw(null, teleport);
      Assert.True(sprite_at(b, sprite, 48, 32));
      Assert.True(sprite_at(b, sprite, 48, 47));
      Assert.True(teleport.update());
      b = draw(null, teleport);
      Assert.True(sprite_at(b, sprite, 48, 28));
      Assert.False(sprite_at(b, sprite, 48, 44));
      for(int i = 1; i < 9; i++)
         Assert.True(teleport.update());
      // After nine rising updates the tenth returns false, and nothing remains on the top row.
      Assert.False(teleport.update());
      Assert.False(sprite_at(draw(null, teleport), sprite, 48, 0));

      teleport.add(3, 2);
      teleport.reset();
      // Tile x values 0 to 10 map to pixel x 0 to 320 at y 320, and only the first five are drawn.
      for(int i = 0; i < 6; i++)
         teleport.add(i * 2, 20);
      b = draw(null, teleport);
      Assert.False(sprite_at(b, sprite, 48, 32));
      Assert.True(sprite_at(b, sprite, 4 * 32, 320));
      Assert.False(sprite_at(b, sprite, 5 * 32, 320));
   }
}
