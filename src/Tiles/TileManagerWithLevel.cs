/*
 * Supplies TileManager's level data: the melodies of four levels with two random layouts each, the
 * fixed crate frame, the checkpoint heights and the height-to-level bands. All four methods share
 * ground = Height - 144 and a 90 px row step, so row n of a melody, a crate ledge and a checkpoint
 * line up when they use the same n. TileManager's constructor calls impostaPosizioniCheckPoint,
 * then impostaTileFisse, then getTilesLivello through resettaLivello, so these overrides run
 * before this class's constructor body and read only Game.window. getTilesLivello runs again on
 * every reset and builds new Tile objects each time, so every replay starts with full lifetimes.
 */
using OpenTK;
using System;
using System.Collections.Generic;

namespace ggj_2017.Tiles
{
    public class TileManagerWithLevel : TileManager
    {
        /// <summary>
        /// The body is empty because the class has no fields of its own, so it does not matter that
        /// the base setup calls run first.
        /// </summary>
        public TileManagerWithLevel() : base() {}

        /// <summary>
        /// Builds a level's melody: each pair is a platform and its delay in seconds after the
        /// level starts. Delays rise by 2 s per note, so with a 3.3 s lifetime at most two
        /// platforms are visible at once. Returns a new list on every call because TileManager
        /// changes the delays in place.
        /// </summary>
        protected override List<Pair<Tile, float>> getTilesLivello(int livello)
        {
			// Same ground and spacing as the crates and checkpoints; changing one here without the
			// others moves the platforms away from them.
			float ground = Game.window.Height -144;
			// Row n sits at ground - n * 90; with Height 600, ground is 456 and row 4 is at 96.
			float distanza = 90;
            // Picks one of two layouts with the same notes; the upper bound of Next is exclusive,
            // so only 0 and 1.
            int random = new Random().Next(0,2);
            // Writes the chosen variant, 0 or 1, to standard output each time a level is built or
            // rebuilt.
            Console.WriteLine(random);


            // getLivello returns only 0 to 3, so the switch has no default and the empty-list path
            // is not reached from the manager.
            List<Pair<Tile, float>> list = new List<Pair<Tile, float>>();
            switch (livello)
            {
                // With delays 1, 3, 5 and 7 and a 3.3 s lifetime, b1 shows from 1 s to 4.3 s and
                // overlaps b2, which shows from 3 s to 6.3 s.
                case 0:
                    // Level 0 rows 1–4; height ground - 4*90 is where getLivello's level 1 begins,
                    // so the last note leads into it.
                    if (random == 0)
                    {
                        // With Height 600 this platform is at y 366, 84 px above the starting
                        // checkpoint of 450.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - distanza), "piattaforma", new Vector2(40, 40), "b1"),1));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 2 * distanza), "piattaforma", new Vector2(40, 40), "b2"),3));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 3 * distanza), "piattaforma", new Vector2(40, 40), "b3"),5));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 4 * distanza), "piattaforma", new Vector2(40, 40), "b4"),7));
                    }
                    else if (random == 1)
                    {
                        // Only b1 moves, from x 240 to x 400; the other three notes match variant
                        // 0.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(400, ground - distanza), "piattaforma", new Vector2(40, 40), "b1"), 1));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 2 * distanza), "piattaforma", new Vector2(40, 40), "b2"), 3));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 3 * distanza), "piattaforma", new Vector2(40, 40), "b3"), 5));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 4 * distanza), "piattaforma", new Vector2(40, 40), "b4"), 7));
                    }
                    break;
                // Eight notes, b5 to b12, at delays 1 to 15 s, so the last stays visible until
                // 18.3 s after the level starts.
                case 1:
                    // Level 1 uses rows 6–12, above the crate ledge at row 5.
                    if (random == 1)
                    {
                        // x 0 is the left edge of the play area, right against the inside of the
                        // left wall at -40.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(0, ground - 6*distanza), "piattaforma", new Vector2(40, 40), "b5"),1));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(80, ground - 7*distanza), "piattaforma", new Vector2(40, 40), "b6"),3));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(80, ground - 9*distanza), "piattaforma", new Vector2(40, 40), "b7"),5));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 10*distanza), "piattaforma", new Vector2(40, 40), "b8"),7));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(80, ground - 11*distanza), "piattaforma", new Vector2(40, 40), "b9"),9));
                        // b9, b10 and b11 share row 11 and step right by 80 px, one note every 2
                        // s.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 11 * distanza), "piattaforma", new Vector2(40, 40), "b10"), 11));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 11 * distanza), "piattaforma", new Vector2(40, 40), "b11"), 13));
                        // Row 12 is at ground - 1080, above level 1's upper limit of ground - 1060
                        // in getLivello, so the last note already lies in level 2's band.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 12 * distanza), "piattaforma", new Vector2(40, 40), "b12"), 15));
                    }
                    else if (random == 0)
                    {
                        // Variant 0 is written second here, but both values of random are still
                        // covered.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 6 * distanza), "piattaforma", new Vector2(40, 40), "b5"), 1));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 7 * distanza), "piattaforma", new Vector2(40, 40), "b6"), 3));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 7 * distanza), "piattaforma", new Vector2(40, 40), "b7"), 5));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 8 * distanza), "piattaforma", new Vector2(40, 40), "b8"), 7));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(80, ground - 9 * distanza), "piattaforma", new Vector2(40, 40), "b9"), 9));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 10 * distanza), "piattaforma", new Vector2(40, 40), "b10"), 11));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 11 * distanza), "piattaforma", new Vector2(40, 40), "b11"), 13));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 12 * distanza), "piattaforma", new Vector2(40, 40), "b12"), 15));
                    }
                    break;
                // Level 2 uses rows 14–20 and continues the note names with the a series.
                case 2:
                    if (random == 0)
                    {
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 14 * distanza), "piattaforma", new Vector2(40, 40), "b13"), 1));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(400, ground - 15 * distanza), "piattaforma", new Vector2(40, 40), "b14"), 3));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 16 * distanza), "piattaforma", new Vector2(40, 40), "b15"), 5));
                        // b15 and b16 share row 16, at x 320 and 160, with the crate at x 240 on
                        // that row between them.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 16 * distanza), "piattaforma", new Vector2(40, 40), "b16"), 7));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(80, ground - 17 * distanza), "piattaforma", new Vector2(40, 40), "a1"), 9));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 18 * distanza), "piattaforma", new Vector2(40, 40), "a2"), 11));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 19 * distanza), "piattaforma", new Vector2(40, 40), "a3"), 13));
                        // Row 20 is at ground - 1800, past level 2's limit of ground - 1780, so
                        // this last note leads into level 3.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 20 * distanza), "piattaforma", new Vector2(40, 40), "a4"), 15));
                    }
                    else if (random == 1)
                    {
                        // Variant 1 starts at x 400, above the three right-hand crates of row 13
                        // at x 376 to 456.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(400, ground - 14 * distanza), "piattaforma", new Vector2(40, 40), "b13"), 1));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 15 * distanza), "piattaforma", new Vector2(40, 40), "b14"), 3));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 17 * distanza), "piattaforma", new Vector2(40, 40), "b15"), 5));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(400, ground - 18 * distanza), "piattaforma", new Vector2(40, 40), "b16"), 7));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 19 * distanza), "piattaforma", new Vector2(40, 40), "a1"), 9));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 19 * distanza), "piattaforma", new Vector2(40, 40), "a2"), 11));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 20 * distanza), "piattaforma", new Vector2(40, 40), "a3"), 13));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 20 * distanza), "piattaforma", new Vector2(40, 40), "a4"), 15));
                    }    
                    break;
                // Level 3 uses rows 22–31 with no upper limit in getLivello; any other level
                // number returns an empty list.
                case 3:
                    // Twelve notes, a5 to a16, at delays 1 to 23 s; this is the longest melody,
                    // ending 26.3 s after the level starts.
                    if (random == 0)
                    {
                        // Row 22 is 40 px above the row 21 checkpoint, well inside the manager's
                        // 250 px window, so the first note counts as soon as it appears.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(0, ground - 22 * distanza), "piattaforma", new Vector2(40, 40), "a5"), 1));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(80, ground - 23 * distanza), "piattaforma", new Vector2(40, 40), "a6"), 3));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 23 * distanza), "piattaforma", new Vector2(40, 40), "a7"), 5));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 24 * distanza), "piattaforma", new Vector2(40, 40), "a8"), 7));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 25 * distanza), "piattaforma", new Vector2(40, 40), "a9"), 9));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(80, ground - 26 * distanza), "piattaforma", new Vector2(40, 40), "a10"), 11));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 27 * distanza), "piattaforma", new Vector2(40, 40), "a11"), 13));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 27 * distanza), "piattaforma", new Vector2(40, 40), "a12"), 15));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(400, ground - 28 * distanza), "piattaforma", new Vector2(40, 40), "a13"), 17));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 29 * distanza), "piattaforma", new Vector2(40, 40), "a14"), 19));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(400, ground - 30 * distanza), "piattaforma", new Vector2(40, 40), "a15"), 21));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 31 * distanza), "piattaforma", new Vector2(40, 40), "a16"), 23));
                    }
                    else if (random == 1)
                    {
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(80, ground - 22 * distanza), "piattaforma", new Vector2(40, 40), "a5"), 1));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 23 * distanza), "piattaforma", new Vector2(40, 40), "a6"), 3));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 24 * distanza), "piattaforma", new Vector2(40, 40), "a7"), 5));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 25 * distanza), "piattaforma", new Vector2(40, 40), "a8"), 7));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 26 * distanza), "piattaforma", new Vector2(40, 40), "a9"), 9));
                        // a10 jumps back to the left edge at x 0 before the notes climb right
                        // again along row 28.
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(0, ground - 27 * distanza), "piattaforma", new Vector2(40, 40), "a10"), 11));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(80, ground - 28 * distanza), "piattaforma", new Vector2(40, 40), "a11"), 13));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(160, ground - 28 * distanza), "piattaforma", new Vector2(40, 40), "a12"), 15));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(240, ground - 28 * distanza), "piattaforma", new Vector2(40, 40), "a13"), 17));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 29 * distanza), "piattaforma", new Vector2(40, 40), "a14"), 19));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(400, ground - 30 * distanza), "piattaforma", new Vector2(40, 40), "a15"), 21));
                        list.Add(new Pair<Tile, float>(new Tile(new Vector2(320, ground - 31 * distanza), "piattaforma", new Vector2(40, 40), "a16"), 23));
                    }
                    break;
            }

            // The list holds 4, 8, 8 or 12 pairs for levels 0 to 3.
            return list;
        }

        /// <summary>
        /// Crates are built once and never expire. The x origin of 16 and a 40 px step give 12
        /// columns across 16..496.
        /// </summary>
        protected override void impostaTileFisse()
        {
            // Note platforms use x values that are multiples of 80 starting at 0, while crate
            // columns start at 16, so the two grids are 16 px apart.
            float ground = Game.window.Height - 144;
            float distanza = 90;

            // Built once from the base constructor; getPiattaformeVisibili returns these before
            // the active platforms.
            tileFisse = new List<Tile>();

            // Ground row, at Height - 144.
            for (int i = 0; i < 12; i++)
            {
                // Height - 144 is the same value as ground, so this row is row 0.
                tileFisse.Add(new Tile(new Vector2(16 + i * 40, Game.window.Height - 144), "cassa", new Vector2(40, 40)));
            }

            // Ledges at row 5 with a gap for columns 3–6 so the player climbs through the middle;
            // row 21 repeats this.
            for (int i = 0; i < 3; i++)
            {
                // Columns 0 to 2 cover x 16 to 136 and columns 7 to 11 cover x 296 to 496, leaving
                // a 160 px gap.
                tileFisse.Add(new Tile(new Vector2(16 + i * 40, ground - 5 * distanza), "cassa", new Vector2(40, 40)));
            }
            for (int i = 7; i < 12; i++)
            {
                tileFisse.Add(new Tile(new Vector2(16 + i * 40, ground - 5 * distanza), "cassa", new Vector2(40, 40)));
            }
            // A lone crate on row 8 at x 160, 80 px left of variant 0's b8 at x 240 on the same
            // row.
            tileFisse.Add(new Tile(new Vector2(160, ground - 8 * distanza), "cassa", new Vector2(40, 40)));
            for (int i = 0; i < 3; i++)
            {
                // Columns 9 to 11 on the right, x 376 to 496, with a checkpoint 50 px above them.
                tileFisse.Add(new Tile(new Vector2(376 + i * 40, ground - 13 * distanza), "cassa", new Vector2(40, 40)));
            }
            for (int i = 0; i < 5; i++)
            {
                // Columns 0 to 4 on the left, x 16 to 216, one row above the row 13 ledge on the
                // opposite side; each has its own checkpoint.
                tileFisse.Add(new Tile(new Vector2(16 + i * 40, ground - 14 * distanza), "cassa", new Vector2(40, 40)));
            }
            // A lone crate at x 240 on row 16, inside level 2's band.
            tileFisse.Add(new Tile(new Vector2(240, ground - 16 * distanza), "cassa", new Vector2(40, 40)));
            for (int i = 0; i < 3; i++)
            {
                tileFisse.Add(new Tile(new Vector2(16 + i * 40, ground - 21 * distanza), "cassa", new Vector2(40, 40)));
            }
            for (int i = 7; i < 12; i++)
            {
                tileFisse.Add(new Tile(new Vector2(16 + i * 40, ground - 21 * distanza), "cassa", new Vector2(40, 40)));
            }
            // A lone crate at x 160 on row 27 in level 3's band, level with variant 1's a10 at x
            // 0.
            tileFisse.Add(new Tile(new Vector2(160, ground - 27 * distanza), "cassa", new Vector2(40, 40)));

            // Side walls, 40 px wide, placed just left of x 0 and right of 512; they span -20160
            // to 11520 px vertically.
            tileFisse.Add(new Tile(new Vector2(-40, -224 * distanza), "cassa", new Vector2(40, 352 * distanza)));
            // The last crate column ends at 496, so a 16 px strip lies between it and this wall.
            tileFisse.Add(new Tile(new Vector2(512, -224 * distanza), "cassa", new Vector2(40, 352 * distanza)));

            // Twelve crates across the same 16 to 496 columns as the ground row.
            for (int i = 0; i < 12; i++)
            {
                // Ceiling row at y -2728, above the level 3 melody.
                tileFisse.Add(new Tile(new Vector2(16 + i * 40, -2728), "cassa", new Vector2(40, 40)));
            }
        }

        /// <summary>
        /// One checkpoint per crate ledge, set 50 px above it: ground, rows 5, 13, 14 and 21. With
        /// Height 600, ground is 456 and the row 5 checkpoint is 456 - 450 - 50 = -44.
        /// </summary>
        protected override void impostaPosizioniCheckPoint()
        {
			float ground = Game.window.Height -144;
			float distanza = 90;
            // Created fresh here; the manager's checkInsideCheck walks every entry and matches if
            // any one is within its ±20 px window.
            posizioniCheckPoint = new List<int>();

            // Height - 150 equals ground - 6; it matches the manager's starting yPos, so the first
            // frame sits on a checkpoint.
            posizioniCheckPoint.Add(Game.window.Height - 150);
            // With Height 600 the list is 450, -44, -764, -854 and -1484; these fall in levels 0,
            // 1, 2, 2 and 3 of getLivello.
            posizioniCheckPoint.Add((int)ground - 5 * (int)distanza -50);
            // Row 13: 456 - 1170 - 50 = -764 with Height 600.
            posizioniCheckPoint.Add((int)ground - 13* (int)distanza -50);
            // Row 14: 456 - 1260 - 50 = -854, 90 px above the row 13 checkpoint.
            posizioniCheckPoint.Add((int)ground - 14 * (int)distanza -50);
            // Row 21: 456 - 1890 - 50 = -1484, 40 px below level 3's first note on row 22.
            posizioniCheckPoint.Add((int) ground -21 * (int)distanza -50);
        }

        /// <summary>
        /// Maps height to level in bands of 8 rows, offset 20 px down. Smaller y is higher, so y at
        /// or below ground - 340 (row 4 + 20) is level 0, and anything above ground - 1780 is level
        /// 3.
        /// </summary>
        protected override int getLivello(float yPos)
        {
			float ground = Game.window.Height -144;
			float distanza = 90;

			// With Height 600 the bands are: level 0 for y ≥ 116, level 1 for -604 ≤ y < 116,
			// level 2 for -1324 ≤ y < -604, and level 3 for y < -1324.
			if ((yPos < ground - 4 * distanza + 20) && (yPos >= ground - 12 * distanza + 20))
			{
				return 1;
			}
			else if ((yPos < ground - 12 * distanza + 20) && (yPos >= ground - 20 * distanza + 20))
			{
				// Row 12 at -624 and row 20 at -1344 both fall one band higher than the melody
				// they belong to.
				return 2;
			}
			else if ((yPos < ground - 20 * distanza + 20))
			{
				return 3;
			}
            // Reached for y at or below ground - 340, and also for NaN, since every comparison
            // with NaN is false.
            return 0;
        }
    }
}
