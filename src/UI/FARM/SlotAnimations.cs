/*
 * Lays out one farm slot's plant sprites and starts their idle animations. PlantImages stores the
 * plant and uses its seeds density to pick a fixed set of anchored positions and scale vectors.
 * For each spot it calls CloneImage, which instantiates a PlantPair (plant image plus shadow)
 * under plantsParent, multiplies the layout scale by the plant's SeedsScale and records the pair
 * in items. CloneImage then builds tween handles through DOTween and chains them with
 * CreateSequence, based on the seeds animation kind. Composite kinds call CloneImage again with
 * plantReady set, which layers a further animation onto the same pair instead of creating a new
 * one. Every CloneImage call reads the plant field, so PlantImages must set it first.
 */
namespace CyreLor.UI.FARM
{
	using UnityEngine;
	using System.Collections.Generic;
	using UnityEngine.UI;
	using System;
	using Core;

	/// <summary>
	/// Holds every PlantPair it clones in items, and Items hands out that same list object, so
	/// callers see pairs as PlantImages adds them.
	/// </summary>
	public class SlotAnimations: UIBase
	{

		[SerializeField]
		Image plantImagePrefab;

		[SerializeField]
		Image shadowImagePrefab;

		/// <summary>
		/// Template for every sprite spot. Each clone is switched on with SetActive(true) right
		/// after Instantiate, so the template's own active state does not carry over to the clones.
		/// </summary>
		[SerializeField]
		PlantPair plantRect;

		/// <summary>
		/// Parent rect for all clones. The layout positions in PlantImages are written as
		/// anchoredPosition of each clone under this parent.
		/// </summary>
		[SerializeField]
		RectTransform plantsParent;

		/// <summary>
		/// Gains one entry per newly instantiated pair and is never cleared here. Calling
		/// PlantImages again keeps the earlier pairs both in this list and under plantsParent.
		/// </summary>
		List<PlantPair> items = new List<PlantPair>();

		/// <summary>
		/// Set at the start of PlantImages. CloneImage reads SeedsScale, SpriteAnimationPower and
		/// SeedsAnimationSpeed from its Reference, so CloneImage cannot run before this is
		/// assigned.
		/// </summary>
		private DataPlant plant;

        /// <summary>
        /// Returns the live list rather than a copy, so changes made through it affect the list
        /// CloneImage appends to.
        /// </summary>
        public List<PlantPair> Items
		{
			get
			{
				return this.items;
			}
		}

		/// <summary>
		/// Chooses a layout from plant.Reference.SeedsDensity and clones one sprite per position,
		/// sometimes two. Each case walks its position list backwards, so the last-listed entry is
		/// instantiated first. In these layouts the list ends with the highest y, and later
		/// siblings draw over earlier ones in Unity UI, so lower spots are drawn in front. The loop
		/// index is passed to CloneImage, and only the index-driven animation kinds use it. A
		/// density with no case here creates no sprites.
		/// </summary>
		public void PlantImages(DataPlant plant)
		{
			this.plant = plant;

			// Stay null until a case fills them. Cases with a fixed or computed scale never assign
			// scales.
			List<Vector2> poses = null, scales = null;

			switch (plant.Reference.SeedsDensity)
			{
				case SeedsImageDensity.C1:
					// A single sprite at (0, 30) with unit scale and index 0.
					CloneImage(plant.Reference.SeedsAnimation, 0, new Vector2(0, 30), Vector2.one);
					break;
				case SeedsImageDensity.C2:
					// ps2 can only be true when ps1 is false, because of the short-circuit. For
					// example, ps1 true gives scales (-1,1) and (-1,1). ps1 false with ps2 true
					// gives (1,1) and (1,1). Both false gives (1,1) and (-1,1).
					bool ps1 = ExtensionMethods._50x50();
					bool ps2 = !ps1 && ExtensionMethods._50x50();
					poses = new List<Vector2>() { new Vector2(40, 40), new Vector2(-20, 120) };
					scales = new List<Vector2>() { new Vector2(ps1 ? -1 : 1, 1), new Vector2(ps2 ? 1 : -1, 1) };
					for (int i = 0; i < 2; i++)
					{
						// Both sprites get index 0, so index-driven animation kinds treat each of
						// them as the first spot.
						CloneImage(plant.Reference.SeedsAnimation, 0, poses[1 - i], scales[1 - i]);
					}
					break;
				// Three spots. The two outer sprites, (40,40) and (0,120), always face opposite
				// ways, and ps3 decides which one is mirrored. The middle sprite (-60,80) is never
				// flipped.
				case SeedsImageDensity.C3:
					poses = new List<Vector2>() { new Vector2(40, 40), new Vector2(-60, 80), new Vector2(0, 120) };
					bool ps3 = ExtensionMethods._50x50();
					scales = new List<Vector2>() { new Vector2(ps3 ? -1 : 1, 1), new Vector2(1, 1), new Vector2(ps3 ? 1 : -1, 1) };
					for (int i = 0; i < 3; i++)
					{
						// i = 0 clones poses[2] = (0,120) first and i = 2 clones (40,40) last,
						// which puts the lowest sprite on top.
						CloneImage(plant.Reference.SeedsAnimation, i, poses[2 - i], scales[2 - i]);
					}

					break;
				case SeedsImageDensity.C4:
					// Four unmirrored sprites: bottom, left, right and top.
					poses = new List<Vector2>() { new Vector2(0, 10), new Vector2(-100, 60), new Vector2(100, 60), new Vector2(0, 110) };
					for (int i = 0; i < 4; i++)
					{
						CloneImage(plant.Reference.SeedsAnimation, i, poses[3 - i], Vector2.one);
					}
					break;
				// C6 and C61 share one six-spot layout. sc stays Vector2.one for C6 and is
				// re-rolled per sprite only for C61.
				case SeedsImageDensity.C6:
				case SeedsImageDensity.C61:
					poses = new List<Vector2>() { new Vector2(0, 10), new Vector2(-65, 45), new Vector2(110, 60), new Vector2(-130, 80), new Vector2(45, 95), new Vector2(-20, 130) };
					Vector2 sc = Vector2.one;
					for (int i = 0; i < 6; i++)
					{
						if (plant.Reference.SeedsDensity == SeedsImageDensity.C61)
						{
							// Uniform scale for C61, such as 0.6 + 0.25 = 0.85 when GetRndF
							// returns 0.25. The same value is used for x and y, so these sprites
							// are never mirrored.
							float _rndSc = 0.6f + ExtensionMethods.GetRndF(0.4f);
							sc = new Vector2(_rndSc, _rndSc);
						}
						CloneImage(plant.Reference.SeedsAnimation, i, poses[5 - i], sc);
					}
					break;
				// Each spot gets a full-size sprite shifted 10 to the left. Spots i = 0, 1, 2 and
				// 4 also get a smaller second sprite shifted 10 right and 10 down, which makes ten
				// sprites in all.
				case SeedsImageDensity.C641:
					poses = new List<Vector2>() { new Vector2(0, 10), new Vector2(-65, 45), new Vector2(110, 60), new Vector2(-130, 80), new Vector2(45, 95), new Vector2(-20, 130) };

					for (int i = 0; i < 6; i++)
					{
						CloneImage(plant.Reference.SeedsAnimation, i, poses[5 - i] + new Vector2(-10, 0), Vector2.one);
						if (i == 3 || i == 5)
						{
							// Skips the extra sprite for i = 3 and i = 5, which are poses[2] =
							// (110,60) and poses[0] = (0,10).
							continue;
						}
						// Extra sprite size, for example 0.3 + 0.2 = 0.5. When reverse is true the
						// x scale becomes -0.5, which mirrors it.
						float scale = 0.3f + ExtensionMethods.GetRndF(0.4f);
						// Mirrors the extra sprite when GetRnd(10) returns a value below 8.
						bool reverse = ExtensionMethods.GetRnd(10) < 8;
						CloneImage(plant.Reference.SeedsAnimation, i, poses[5 - i] + new Vector2(10, -10), new Vector2((reverse ? -1 : 1) * scale, scale));
					}

					break;
				case SeedsImageDensity.C63:
					poses = new List<Vector2>() { new Vector2(0, 10), new Vector2(-65, 45), new Vector2(110, 60), new Vector2(-130, 80), new Vector2(45, 95), new Vector2(-20, 130) };

					// Starts with all six spot indices. Three passes each remove one entry picked
					// by GetAtRandom, and the indices left in destr are the spots that get the
					// extra child sprite below.
					List<int> destr = new List<int> { 0, 1, 2, 3, 4, 5 };
					for (int i = 0; i < 3; i++)
					{
						destr.Remove(destr.GetAtRandom());
					}

					for (int i = 0; i < 6; i++)
					{
						// The main sprite is kept in p so the extra sprite can be parented to its
						// plant image.
						var p = CloneImage(plant.Reference.SeedsAnimation, i, poses[5 - i] + new Vector2(-10, 0), Vector2.one);

						if (destr.Contains(i))
						{
							float scale = 0.6f;
							// animate is false, so this pair gets no tweens of its own. Its offset
							// (-4,2) puts it 6 right of and 2 above the main sprite's offset
							// (-10,0), at 0.6 scale and mirrored.
							PlantPair spriteShadow = CloneImage(plant.Reference.SeedsAnimation, i, poses[5 - i] + new Vector2(-4, 2), new Vector2(-scale, scale), false);
							// worldPositionStays true keeps its on-screen placement while it
							// becomes a child of the main plant image, so it moves with that
							// image's tweens from then on. It still stays in items.
							spriteShadow.transform.SetParent(p.plant.transform, true);
							// The main image may already be rotated by its animation setup, for
							// example Swinging's initial Rotate. The reparent would store a
							// compensating local rotation, so zeroing it makes the child take on
							// the parent's tilt.
							spriteShadow.transform.localRotation = Quaternion.Euler(Vector3.zero);
						}
					}

					break;
				// Twelve sprites: every spot gets a mirrored 0.6-scale sprite and then a full-size
				// one. Both are animated, and the small one is created first so it is drawn
				// behind.
				case SeedsImageDensity.C66:

					poses = new List<Vector2>() { new Vector2(0, 10), new Vector2(-65, 45), new Vector2(110, 60), new Vector2(-130, 80), new Vector2(45, 95), new Vector2(-20, 130) };

					for (int i = 0; i < 6; i++)
					{
						float scale = 0.6f;
						CloneImage(plant.Reference.SeedsAnimation, i, poses[5 - i] + new Vector2(-4, 2), new Vector2(-scale, scale));
						CloneImage(plant.Reference.SeedsAnimation, i, poses[5 - i] + new Vector2(-10, 0), Vector2.one);
					}
					break;
				case SeedsImageDensity.C7:
					// Seven spots in rows of two, three and two, at y 30, 70 and 110.
					poses = new List<Vector2>() { new Vector2(-50, 30), new Vector2(50, 30), new Vector2(-100, 70), new Vector2(0, 70), new Vector2(100, 70), new Vector2(-50, 110), new Vector2(50, 110) };
					for (int i = 0; i < 7; i++)
					{
						CloneImage(plant.Reference.SeedsAnimation, i, poses[6 - i], Vector2.one);
					}
					break;
				case SeedsImageDensity.C9:
					// Nine spots in a diamond, with rows of 1, 2, 3, 2 and 1 from y 10 up to y
					// 150.
					poses = new List<Vector2>() { new Vector2(0, 10), new Vector2(-75, 45), new Vector2(75, 45), new Vector2(-150, 80), new Vector2(0, 80), new Vector2(150, 80), new Vector2(-75, 115), new Vector2(75, 115), new Vector2(0, 150) };
					for (int i = 0; i < 9; i++)
					{
						CloneImage(plant.Reference.SeedsAnimation, i, poses[8 - i], Vector2.one);
					}
					break;
				case SeedsImageDensity.C17:
					// Sixteen spots in four small diamonds: one at the bottom centre, one on the
					// left, one on the right and one at the top centre.
					poses = new List<Vector2>() { new Vector2(0, 10), new Vector2(-30, 25), new Vector2(30, 25), new Vector2(0, 40), new Vector2(-120, 65), new Vector2(-150, 80), new Vector2(-90, 80), new Vector2(-120, 95), new Vector2(120, 65), new Vector2(150, 80), new Vector2(90, 80), new Vector2(120, 95), new Vector2(0, 120), new Vector2(-30, 135), new Vector2(30, 135), new Vector2(0, 150) };
					for (int i = 0; i < 16; i++)
					{
						CloneImage(plant.Reference.SeedsAnimation, i, poses[15 - i], Vector2.one);
					}
					break;
				case SeedsImageDensity.C24:
					// Twenty-four spots: a small diamond at the bottom, a diagonal band climbing
					// to the left, and a band on the right that runs back toward the top centre.
					poses = new List<Vector2>() { new Vector2(0, 10), new Vector2(30, 25), new Vector2(-30, 25), new Vector2(0, 40), new Vector2(-60, 40), new Vector2(-30, 55), new Vector2(-90, 55), new Vector2(-60, 70), new Vector2(-120, 70), new Vector2(-90, 85), new Vector2(-150, 85), new Vector2(-120, 100), new Vector2(120, 65), new Vector2(150, 80), new Vector2(90, 80), new Vector2(120, 95), new Vector2(60, 95), new Vector2(90, 110), new Vector2(30, 110), new Vector2(60, 125), new Vector2(0, 125), new Vector2(30, 140), new Vector2(-30, 140), new Vector2(0, 155) };
					for (int i = 0; i < 24; i++)
					{
						CloneImage(plant.Reference.SeedsAnimation, i, poses[23 - i], Vector2.one);
					}
					break;
				case SeedsImageDensity.C31:
					// One coin mirrors the full-size sprites at (40,0) and (0,60) opposite to each
					// other. The half-size sprite at (-100,50) gets the sign opposite to the first
					// one: ph1 true gives x scales of -1, 0.5 and 1.
					poses = new List<Vector2>() { new Vector2(40, 0), new Vector2(-100, 50), new Vector2(0, 60) };
					bool ph1 = ExtensionMethods._50x50();
					scales = new List<Vector2>() { new Vector2(ph1 ? -1 : 1, 1), new Vector2(ph1 ? 0.5f : -0.5f, 0.5f), new Vector2(ph1 ? 1 : -1, 1) };
					for (int i = 0; i < 3; i++)
					{
						CloneImage(plant.Reference.SeedsAnimation, i, poses[2 - i], scales[2 - i]);
					}
					break;
				case SeedsImageDensity.C121:
					poses = new List<Vector2>() { new Vector2(80, 40), new Vector2(-100, 50), new Vector2(0, 80) };
					for (int i = 0; i < 3; i++)
					{
						// A separate size roll per spot, like 0.7 + 0.1 = 0.8. i = 0 is poses[2] =
						// (0,80), which always stays at unit scale.
						float _sc = 0.7f + ExtensionMethods.GetRndF(0.2f);
						// For the other two spots, a fresh _50x50 call decides the mirroring of
						// each sprite on its own.
						CloneImage(plant.Reference.SeedsAnimation, i, poses[2 - i], i == 0 ? Vector2.one : new Vector2((ExtensionMethods._50x50() ? -1 : 1) * _sc, _sc));
					}
					break;
				case SeedsImageDensity.C131:
					// Four spots. The first one cloned, poses[3] = (0,80), keeps unit scale, and
					// the rest get 0.6 + GetRndF(0.3) with an independent flip each.
					poses = new List<Vector2>() { new Vector2(-30, 20), new Vector2(100, 50), new Vector2(-110, 70), new Vector2(0, 80) };
					for (int i = 0; i < 4; i++)
					{
						float _sc = 0.6f + ExtensionMethods.GetRndF(0.3f);
						CloneImage(plant.Reference.SeedsAnimation, i, poses[3 - i], i == 0 ? Vector2.one : new Vector2((ExtensionMethods._50x50() ? -1 : 1) * _sc, _sc));
					}
					break;
				case SeedsImageDensity.C92:
					// Uses the same nine positions as C9 but sizes the sprites by loop index.
					poses = new List<Vector2>() { new Vector2(0, 10), new Vector2(-75, 45), new Vector2(75, 45), new Vector2(-150, 80), new Vector2(0, 80), new Vector2(150, 80), new Vector2(-75, 115), new Vector2(75, 115), new Vector2(0, 150) };
					for (int i = 0; i < 9; i++)
					{
						// i = 1, 2, 6 and 7 get 1.2, i = 4 gets 0.9, and i = 0, 3, 5 and 8 get
						// 0.7. For example, i = 1 puts a 1.2-scale sprite at poses[7] = (75,115).
						CloneImage(plant.Reference.SeedsAnimation, i, poses[8 - i], Vector2.one * (i == 1 || i == 2 || i == 6 || i == 7 ? 1.2f : (i == 4 ? 0.9f : 0.7f)));
					}
					break;
				case SeedsImageDensity.C1002:
					// Two spots with fixed facing: (60,30) mirrored and (-60,70) unmirrored. Only
					// the size is random.
					poses = new List<Vector2>() { new Vector2(60, 30), new Vector2(-60, 70) };
					scales = new List<Vector2>() { new Vector2(-1, 1), new Vector2(1, 1) };
					for (int i = 0; i < 2; i++)
					{
						float _sc = 0.8f + ExtensionMethods.GetRndF(0.2f);
						// The x scale keeps the sign from scales and takes the rolled size, so -1
						// with a roll of 0.9 gives (-0.9, 0.9).
						CloneImage(plant.Reference.SeedsAnimation, i, poses[1 - i], new Vector2(scales[1 - i].x * _sc, _sc));
					}
					break;
				case SeedsImageDensity.C10022:
					poses = new List<Vector2>() { new Vector2(60, 30), new Vector2(-60, 70) };
					// Fixed sizes with no randomness: a mirrored 0.4 sprite at (60,30) and a
					// full-size sprite at (-60,70).
					scales = new List<Vector2>() { new Vector2(-0.4f, 0.4f), new Vector2(1, 1) };
					for (int i = 0; i < 2; i++)
					{
						CloneImage(plant.Reference.SeedsAnimation, i, poses[1 - i], scales[1 - i]);
					}
					break;
				case SeedsImageDensity.C1003:
					// Same facing rule as C3, with the outer two sprites opposite and the middle
					// one unflipped, plus a random size of 0.8 + GetRndF(0.2) per sprite.
					poses = new List<Vector2>() { new Vector2(40, 20), new Vector2(-80, 40), new Vector2(0, 70) };
					bool _1003_1 = ExtensionMethods._50x50();
					scales = new List<Vector2>() { new Vector2(_1003_1 ? -1 : 1, 1), new Vector2(1, 1), new Vector2(_1003_1 ? 1 : -1, 1) };
					for (int i = 0; i < 3; i++)
					{
						float _sc = 0.8f + ExtensionMethods.GetRndF(0.2f);
						CloneImage(plant.Reference.SeedsAnimation, i, poses[2 - i], new Vector2(scales[2 - i].x * _sc, _sc));
					}
					break;
				case SeedsImageDensity.C1004:
					// Four spots. The coin mirrors the first and third opposite to each other,
					// while the second and fourth face the same way. The size is 0.7 +
					// GetRndF(0.3).
					poses = new List<Vector2>() { new Vector2(30, 20), new Vector2(-80, 40), new Vector2(100, 65), new Vector2(-10, 100) };
					bool _1004_1 = ExtensionMethods._50x50();
					scales = new List<Vector2>() { new Vector2(_1004_1 ? -1 : 1, 1), new Vector2(1, 1), new Vector2(_1004_1 ? 1 : -1, 1), new Vector2(1, 1) };
					for (int i = 0; i < 4; i++)
					{
						float _sc = 0.7f + ExtensionMethods.GetRndF(0.3f);
						CloneImage(plant.Reference.SeedsAnimation, i, poses[3 - i], new Vector2(scales[3 - i].x * _sc, _sc));
					}
					break;
				case SeedsImageDensity.C1005:
					// Five spots. Mirroring comes from a fresh _50x50 call inside the loop for
					// each sprite.
					poses = new List<Vector2>() { new Vector2(40, 20), new Vector2(-40, 40), new Vector2(100, 70), new Vector2(-100, 80), new Vector2(-10, 110) };
					bool _1005_1 = ExtensionMethods._50x50();
					for (int i = 0; i < 5; i++)
					{
						float _sc = 0.7f + ExtensionMethods.GetRndF(0.3f);
						CloneImage(plant.Reference.SeedsAnimation, i, poses[4 - i], new Vector2((ExtensionMethods._50x50() ? -1f : 1f) * _sc, _sc));
					}
					break;
				case SeedsImageDensity.C1006:
					// Six spots, each with an independent flip and a size of 0.6 + GetRndF(0.4).
					poses = new List<Vector2>() { new Vector2(40, 10), new Vector2(-40, 20), new Vector2(0, 50), new Vector2(-120, 70), new Vector2(-85, 100), new Vector2(30, 110) };
					bool _1006_1 = ExtensionMethods._50x50();
					for (int i = 0; i < 6; i++)
					{
						float _sc = 0.6f + ExtensionMethods.GetRndF(0.4f);
						CloneImage(plant.Reference.SeedsAnimation, i, poses[5 - i], new Vector2((ExtensionMethods._50x50() ? -1f : 1f) * _sc, _sc));
					}
					break;
				case SeedsImageDensity.C1040:
					// Four spots in two rows at y 40 and y 110, each with an independent flip and
					// a size of 0.8 + GetRndF(0.2).
					poses = new List<Vector2>() { new Vector2(50, 40), new Vector2(-90, 40), new Vector2(50, 110), new Vector2(-80, 110) };
					bool _1040_1 = ExtensionMethods._50x50();
					for (int i = 0; i < 4; i++)
					{
						float _sc = 0.8f + ExtensionMethods.GetRndF(0.2f);
						CloneImage(plant.Reference.SeedsAnimation, i, poses[3 - i], new Vector2((ExtensionMethods._50x50() ? -1f : 1f) * _sc, _sc));
					}
					break;
			}
		}

		/// <summary>
		/// Creates a pair, or reuses plantReady, then attaches the animation named by anim to its
		/// plant image and returns the pair. When plantReady is given, creation, scaling and
		/// registration are skipped, and pos and scale are only passed on to further nested calls.
		/// Composite kinds rely on this by calling back with their own pair, so several animation
		/// kinds stack on one image. index only matters to the kinds that branch on it.
		/// </summary>
		private PlantPair CloneImage(SeedsImageAnimation anim, int index, Vector2 pos, Vector2 scale, bool animate = true, PlantPair plantReady = null)
		{
			PlantPair plants = plantReady;
            if (plants == null)
			{
                plants = Instantiate<PlantPair>(plantRect, plantsParent);
                plants.Rect.anchoredPosition = pos;
                // Layout scale times SeedsScale, with z fixed at 1. For example, scale (-1,1) with
                // SeedsScale 0.8 gives (-0.8, 0.8, 1). The shadow gets the same value, so it
                // mirrors together with the plant.
                var scalePl = new Vector3(scale.x * plant.Reference.SeedsScale, scale.y * plant.Reference.SeedsScale, 1);
                plants.plant.rectTransform.localScale = scalePl;
                plants.shadow.rectTransform.localScale = scalePl;
                plants.gameObject.SetActive(true);

                // Only new pairs are added, so reused pairs from nested calls never appear twice
                // in items.
                items.Add(plants);

                Debug.LogFormat("New items count {0}", items.Count);
            }
            
            // Returns the pair as a static sprite. C63 uses this for its extra child sprite.
            if (!animate)
            {
            	return plants;
            }

            var img = plants.plant;

            // Amplitude multiplier. Most kinds scale angles, hop heights and sideways offsets by
            // it.
            float sp = plant.Reference.SpriteAnimationPower;

            // Base duration for one tween leg. A larger SeedsAnimationSpeed gives slower motion: a
            // value of 2 makes animSpeed 1.
            float animSpeed = plant.Reference.SeedsAnimationSpeed / 2;

            // The current y scale already includes the layout scale and SeedsScale, so bounces are
            // relative to it. A height of 0.8 with sp 1 peaks at 0.8 + 0.08 = 0.88.
            float standartHeight = img.rectTransform.localScale.y;
            Vector3 standartPos = img.rectTransform.anchoredPosition;

            // Defaults that are overwritten by the kinds that use them.
            float jumpHeight = 20f;
            int widthRandom = 10;
            int heightRandom = 10;
            // Handles returned by the DOTween calls. They are passed to SetEase, SetDelay and
            // OnComplete, and grouped with CreateSequence. Each case fills only the ones it needs.
            string DOTweenAnimationSeq_1 = "";
            string DOTweenAnimationSeq_2 = "";
			string DOTweenAnimationSeq_3 = "";
			string DOTweenAnimationSeq_4 = "";
			string DOTweenAnimationSeq_5 = "";
			string DOTweenAnimationSeq_6 = "";
			string DOTweenAnimationSeq_7 = "";
			string DOTweenAnimationSeq_8 = "";

			// Only nested calls take this branch. It varies the leg length of the layered
			// animation: a factor of 0.9 turns a leg of 1 into 0.9.
			if (plantReady != null)
			{
				animSpeed = animSpeed * (0.8f + ExtensionMethods.GetRndF(0.4f));
			}

            // Animation kinds without a case here leave the sprite unanimated.
            switch (anim)
            {
                case SeedsImageAnimation.Swinging:
                    // Rotate adds to the current angle, so the image starts at the -10*sp extreme.
                    // The two legs then swing it to +10*sp and back.
                    img.rectTransform.Rotate(new Vector3(0, 0, -10 * sp));
                    DOTweenAnimationSeq_1 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 10 * sp), animSpeed);
                    DOTweenAnimationSeq_2 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -10 * sp), animSpeed);
                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });
                    break;
                case SeedsImageAnimation.SwingingRnd:
                    img.rectTransform.Rotate(new Vector3(0, 0, -10 * sp));
                    // Each leg adds its own GetRndF(0.5), so the two halves of the swing usually
                    // differ in length.
                    DOTweenAnimationSeq_1 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 10 * sp), animSpeed + ExtensionMethods.GetRndF(0.5f));
                    DOTweenAnimationSeq_2 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -10 * sp), animSpeed + ExtensionMethods.GetRndF(0.5f));
                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });
                    break;
                case SeedsImageAnimation.SwingingRndSynchro:
                    // Splits the cycle unevenly but keeps its total at 2*animSpeed: (0.7a + r) +
                    // (1.3a - r) = 2a. With a = 1 and r = 0.1 the legs take 0.8 and 1.2, so
                    // sprites stay in step while their halves vary.
                    float random = ExtensionMethods.GetRndF(animSpeed*0.6f);
                    img.rectTransform.Rotate(new Vector3(0, 0, -10 * sp));
                    DOTweenAnimationSeq_1 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 10 * sp), animSpeed*0.7f + random);
                    DOTweenAnimationSeq_2 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -10 * sp),1.3f* animSpeed - random);
                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });
                    break;
                case SeedsImageAnimation.Bouncing:
                    // Stretches the height by 10 percent times sp and back. With height 1 and sp 1
                    // the peak is 1.1.
                    DOTweenAnimationSeq_1 = DOTween.DOScaleY(img.rectTransform, standartHeight + standartHeight * 0.1f * sp, animSpeed);
                    DOTweenAnimationSeq_2 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, animSpeed); 
                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });
                    break;
                case SeedsImageAnimation.BouncingRnd:
                case SeedsImageAnimation.BouncingRndSwing:
                    // Same bounce as Bouncing, but each leg gets an extra GetRndF(0.1).
                    // BouncingRndSwing falls through to add the wobble below.
                    DOTweenAnimationSeq_1 = DOTween.DOScaleY(img.rectTransform, standartHeight + standartHeight * 0.1f * sp, animSpeed + ExtensionMethods.GetRndF(0.1f));
                    DOTweenAnimationSeq_2 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, animSpeed + ExtensionMethods.GetRndF(0.1f));
                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });

                    // Reuses animSpeed as the wobble length: a/3 + GetRndF(a)*2/3. With a = 1 and
                    // a roll of 0.6 this gives 0.333 + 0.4 = 0.733, and each of the six wobble
                    // legs lasts a fifth of that, about 0.147.
                    animSpeed = animSpeed / 3 + ExtensionMethods.GetRndF(animSpeed) * 2 / 3;

                    if (anim == SeedsImageAnimation.BouncingRndSwing)
                    {
                        // A decaying wobble: +10, -8 and +6 times sp, then -4, +2 and back to 0
                        // without sp.
                        DOTweenAnimationSeq_3 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 10 * sp), animSpeed / 5);
                        DOTweenAnimationSeq_4 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -8 * sp), animSpeed / 5);

                        DOTweenAnimationSeq_5 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 6 * sp), animSpeed / 5);
                        DOTweenAnimationSeq_6 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -4), animSpeed / 5);

                        DOTweenAnimationSeq_7 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 2), animSpeed / 5);
                        DOTweenAnimationSeq_8 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 0), animSpeed / 5);

                        // Only the first wobble leg is delayed, by 5 + GetRndF(15). The rest
                        // follow it in the sequence.
                        DOTween.SetDelay(DOTweenAnimationSeq_3, 5 + ExtensionMethods.GetRndF(15));

                        DOTween.SetEase(DOTweenAnimationSeq_3, Ease.InOutQuad);
                        DOTween.SetEase(DOTweenAnimationSeq_4, Ease.InOutQuad);
                        DOTween.SetEase(DOTweenAnimationSeq_5, Ease.InOutQuad);
                        DOTween.SetEase(DOTweenAnimationSeq_6, Ease.InOutQuad);
                        DOTween.SetEase(DOTweenAnimationSeq_7, Ease.InOutQuad);
                        DOTween.SetEase(DOTweenAnimationSeq_8, Ease.InOutQuad);

                        DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4, DOTweenAnimationSeq_5, DOTweenAnimationSeq_6, DOTweenAnimationSeq_7, DOTweenAnimationSeq_8 });
                    }
                    break;

                case SeedsImageAnimation.BouncingRndSynchro:
                    // Same fixed-total split as SwingingRndSynchro, with random2 scaled by
                    // animSpeed, so the bounce cycle stays 2*animSpeed.
                    float random2 = animSpeed*ExtensionMethods.GetRndF(0.6f);
                    DOTweenAnimationSeq_1 = DOTween.DOScaleY(img.rectTransform, standartHeight + standartHeight * 0.1f * sp, animSpeed * 0.7f + random2);
                    DOTweenAnimationSeq_2 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, 1.3f * animSpeed - random2);
                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });
                    break;
                case SeedsImageAnimation.BouncingRndDelayed:
                    // After a wait of 3 + GetRndF(3), a quick 0.1 stretch and a 0.2 drop with
                    // OutBounce easing. These fixed lengths ignore animSpeed.
                    DOTweenAnimationSeq_1 = DOTween.DOScaleY(img.rectTransform, standartHeight + standartHeight * 0.1f * sp, 0.1f);
                    DOTweenAnimationSeq_2 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, 0.2f);

                    DOTween.SetDelay(DOTweenAnimationSeq_1, 3 + ExtensionMethods.GetRndF(3));

                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.OutCubic);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.OutBounce);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });

                    // A separate gentle sway of ±3 degrees. It uses animSpeed for its legs and is
                    // not scaled by sp.
                    img.rectTransform.Rotate(new Vector3(0, 0, -3));
                    DOTweenAnimationSeq_3 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 3), animSpeed);
                    DOTweenAnimationSeq_4 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -3), animSpeed);

                    DOTween.SetEase(DOTweenAnimationSeq_3, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_4, Ease.InOutQuad);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });

                    break;
                case SeedsImageAnimation.Jerk:
                case SeedsImageAnimation.JerkRnd:
                    if (anim == SeedsImageAnimation.JerkRnd)
                    {
                        // Shortens and randomizes the base leg for JerkRnd: a/2 + GetRndF(a)/2.
                        // With a = 1 and a roll of 0.4 this gives 0.7.
                        animSpeed = animSpeed / 2 + ExtensionMethods.GetRndF(animSpeed) / 2;
                    }
                    // Builds three sequences: a stretch with legs of a/3, a hop of 20*sp with legs
                    // of a/2, and a ±16*sp swing with legs of 2a.
                    DOTweenAnimationSeq_1 = DOTween.DOScaleY(img.rectTransform, standartHeight + standartHeight * 0.1f * sp, animSpeed / 3);
                    DOTweenAnimationSeq_2 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, animSpeed / 3);

                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });

                    jumpHeight = 20f;

                    DOTweenAnimationSeq_3 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y + jumpHeight * sp, animSpeed / 2);
                    DOTweenAnimationSeq_4 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y, animSpeed / 2);

                    DOTween.SetEase(DOTweenAnimationSeq_3, Ease.OutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_4, Ease.OutQuad);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });

                    img.rectTransform.Rotate(new Vector3(0, 0, -16 * sp));
                    DOTweenAnimationSeq_5 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 16 * sp), animSpeed * 2);
                    DOTweenAnimationSeq_6 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -16 * sp), animSpeed * 2);

                    // Each swing leg waits animSpeed before it starts.
                    DOTween.SetDelay(DOTweenAnimationSeq_5, animSpeed);
                    DOTween.SetDelay(DOTweenAnimationSeq_6, animSpeed);

                    DOTween.SetEase(DOTweenAnimationSeq_5, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_6, Ease.InOutQuad);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_5, DOTweenAnimationSeq_6 });

                    break;

                case SeedsImageAnimation.BouncingLR1:
                    // The swing legs are twice the bounce legs, so one swing leg spans a full
                    // up-and-down bounce.
                    DOTweenAnimationSeq_1 = DOTween.DOScaleY(img.rectTransform, standartHeight + standartHeight * 0.1f * sp, animSpeed);
                    DOTweenAnimationSeq_2 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, animSpeed);
                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });

                    img.rectTransform.Rotate(new Vector3(0, 0, -10 * sp));
                    DOTweenAnimationSeq_3 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 10 * sp), animSpeed * 2);
                    DOTweenAnimationSeq_4 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -10 * sp), animSpeed * 2);
                    DOTween.SetEase(DOTweenAnimationSeq_3, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_4, Ease.InOutQuad);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });

                    break;

                case SeedsImageAnimation.BouncingLR2:
                    // Starts at the stretched height, and its list puts the shrink first. That
                    // runs the bounce opposite in phase to BouncingLR1.
                    img.rectTransform.localScale = new Vector3(img.rectTransform.localScale.x, standartHeight + standartHeight * 0.1f * sp, 1f);
                    DOTweenAnimationSeq_2 = DOTween.DOScaleY(img.rectTransform, standartHeight + standartHeight * 0.1f * sp, animSpeed);
                    DOTweenAnimationSeq_1 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, animSpeed);
                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });

                    img.rectTransform.Rotate(new Vector3(0, 0, -10 * sp));
                    DOTweenAnimationSeq_3 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 10 * sp), animSpeed * 2);
                    DOTweenAnimationSeq_4 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -10 * sp), animSpeed * 2);
                    DOTween.SetEase(DOTweenAnimationSeq_3, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_4, Ease.InOutQuad);
                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });

                    break;
                case SeedsImageAnimation.Jumping:
                    jumpHeight = 10f;
                    // Targets are taken from the current anchoredPosition rather than standartPos.
                    // The sequence runs up, down, then a quick squash and restore at a/4 each.
                    DOTweenAnimationSeq_1 = DOTween.DOLocalMoveY(img.rectTransform, img.rectTransform.anchoredPosition.y + jumpHeight * sp, animSpeed);
                    DOTweenAnimationSeq_2 = DOTween.DOLocalMoveY(img.rectTransform, img.rectTransform.anchoredPosition.y, animSpeed);

                    // The squash subtracts 0.1*sp absolutely instead of a percentage, so a height
                    // of 0.8 with sp 1 squashes to 0.7.
                    DOTweenAnimationSeq_3 = DOTween.DOScaleY(img.rectTransform, standartHeight - 0.1f * sp, animSpeed / 4);
                    DOTweenAnimationSeq_4 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, animSpeed / 4);

                    DOTween.SetEase(DOTweenAnimationSeq_3, Ease.OutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_4, Ease.OutQuad);

                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.OutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InQuad);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2, DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });
                    break;
                case SeedsImageAnimation.JumpingRndDelayed:
                    jumpHeight = 10f;
                    // A 10*sp hop with fixed 0.3 legs, started after 3 + GetRndF(3).
                    DOTweenAnimationSeq_1 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y + jumpHeight * sp, 0.3f);
                    DOTweenAnimationSeq_2 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y, 0.3f);

                    DOTween.SetDelay(DOTweenAnimationSeq_1, 3 + ExtensionMethods.GetRndF(3));

                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.OutCubic);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.OutBounce);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });

                    // The sway angle depends on animSpeed, not sp: 3 * a * 2 gives ±6 degrees when
                    // a = 1.
                    img.rectTransform.Rotate(new Vector3(0, 0, -3 * animSpeed * 2));
                    DOTweenAnimationSeq_3 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 3 * animSpeed * 2), animSpeed);
                    DOTweenAnimationSeq_4 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -3 * animSpeed * 2), animSpeed);

                    DOTween.SetEase(DOTweenAnimationSeq_3, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_4, Ease.InOutQuad);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });
                    break;
                case SeedsImageAnimation.JumpBounceSwing:
                case SeedsImageAnimation.JumpBounceJSwing:
                    // The spot index picks the layered kind: 0 Jumping, 1 Bouncing, 2 Swinging, 3
                    // JumpingRndDelayed. Index 4 and above get no animation. Each one recurses
                    // with plants, so the same pair is reused.
                    switch (index)
                    {
                        //Jumping
                        case 0:
                            CloneImage(SeedsImageAnimation.Jumping, index, pos, scale, true, plants);
                            break;

                        //Вверх - вниз
                        case 1:
                            CloneImage(SeedsImageAnimation.Bouncing, index, pos, scale, true, plants);
                            // Only JumpBounceJSwing adds this: after a wait of 4 + GetRnd(6), a
                            // 50*sp hop and then a 25*sp hop, with legs of a/3 each.
                            if (anim != SeedsImageAnimation.JumpBounceSwing)
                            {
                                jumpHeight = 50f;

                                DOTweenAnimationSeq_1 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y + jumpHeight * sp, animSpeed / 3);
                                DOTweenAnimationSeq_2 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y, animSpeed / 3);
                                DOTween.OnComplete(DOTweenAnimationSeq_2, () =>
                                {
                                    // Scaling x by -1 toggles the facing each time the first hop
                                    // lands. Applying it to the shadow as well keeps both facing
                                    // the same way.
                                    img.transform.localScale = Vector3.Scale(img.transform.localScale, new Vector3(-1, 1, 1));
                                    plants.shadow.transform.localScale = Vector3.Scale(plants.shadow.transform.localScale, new Vector3(-1, 1, 1));
                                });
                                DOTweenAnimationSeq_3 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y + jumpHeight / 2 * sp, animSpeed / 3);
                                DOTweenAnimationSeq_4 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y, animSpeed / 3);

                                DOTween.SetDelay(DOTweenAnimationSeq_1, 4 + ExtensionMethods.GetRnd(6));

                                DOTween.SetEase(DOTweenAnimationSeq_1, Ease.OutQuad);
                                DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InQuad);

                                DOTween.SetEase(DOTweenAnimationSeq_3, Ease.OutQuad);
                                DOTween.SetEase(DOTweenAnimationSeq_4, Ease.InQuad);

                                DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2, DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });
                            }
                            break;

                        //swing
                        case 2:
                            CloneImage(SeedsImageAnimation.Swinging, index, pos, scale, true, plants);
                            break;

                        //пляски
                        case 3:
                            CloneImage(SeedsImageAnimation.JumpingRndDelayed, index, pos, scale, true, plants);
                            break;
                    }
                    break;

                case SeedsImageAnimation.Dodge:
                case SeedsImageAnimation.DodgeSwing:
                case SeedsImageAnimation.DodgeJump:
                    // Sideways drift of the image and its shadow. Both use the same target and the
                    // same two leg lengths, so they move together.
                    widthRandom = 10;

                    // Each leg takes a/3 + GetRndF(a). Both values are shared by the image and
                    // shadow sequences.
                    float _animSpeed1 = animSpeed / 3 + ExtensionMethods.GetRndF(animSpeed);
                    float _animSpeed2 = animSpeed / 3 + ExtensionMethods.GetRndF(animSpeed);

                    // widthRandom is an int, so 10 / 3 is 3 before GetRnd(widthRandom, true) is
                    // added.
                    float widthAnim = widthRandom / 3 + ExtensionMethods.GetRnd(widthRandom, true);
                    DOTweenAnimationSeq_1 = DOTween.DOLocalMoveX(img.rectTransform, standartPos.x + widthAnim * sp, _animSpeed1);
                    DOTweenAnimationSeq_2 = DOTween.DOLocalMoveX(img.rectTransform, standartPos.x, _animSpeed2);

                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.Linear);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.Linear);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });

                    DOTweenAnimationSeq_3 = DOTween.DOLocalMoveX(plants.shadow.rectTransform, standartPos.x + widthAnim * sp, _animSpeed1);
                    DOTweenAnimationSeq_4 = DOTween.DOLocalMoveX(plants.shadow.rectTransform, standartPos.x, _animSpeed2);

                    DOTween.SetEase(DOTweenAnimationSeq_3, Ease.Linear);
                    DOTween.SetEase(DOTweenAnimationSeq_4, Ease.Linear);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });

                    // DodgeSwing adds a randomized swing and DodgeJump adds a small hop, on top of
                    // the drift.
                    if (anim != SeedsImageAnimation.Dodge)
                    {
                        if (anim == SeedsImageAnimation.DodgeSwing)
                        {
                            img.rectTransform.Rotate(new Vector3(0, 0, -10 * sp));
                            DOTweenAnimationSeq_1 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 10 * sp), animSpeed / 2 + ExtensionMethods.GetRndF(animSpeed) / 2);
                            DOTweenAnimationSeq_2 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -10 * sp), animSpeed / 2 + ExtensionMethods.GetRndF(animSpeed) / 2);

                            DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                            DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);

                            DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });
                        }

                        if (anim == SeedsImageAnimation.DodgeJump)
                        {
                            heightRandom = 10;

                            // Only the GetRnd term is multiplied by sp, and 10 / 3 is 3. With sp 2
                            // and a roll of 4 the hop peaks 3 + 8 = 11 above standartPos.y.
                            DOTweenAnimationSeq_1 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y + heightRandom / 3 + ExtensionMethods.GetRnd(heightRandom, true) * sp, animSpeed / 2);
                            DOTweenAnimationSeq_2 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y, animSpeed / 2);

                            DOTween.SetEase(DOTweenAnimationSeq_1, Ease.OutQuad);
                            DOTween.SetEase(DOTweenAnimationSeq_2, Ease.OutQuad);

                            DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });
                        }
                    }

                    break;
                case SeedsImageAnimation.DodgeJump1:
                    // Spot 0 gets a squash, a high hop and a flip. Every other index gets a wider
                    // sideways drift.
                    switch (index)
                    {
                        case 0:
                            // A 5 percent stretch with legs of a/10, not scaled by sp.
                            DOTweenAnimationSeq_1 = DOTween.DOScaleY(img.rectTransform, standartHeight + standartHeight * 0.05f, animSpeed / 10);
                            DOTweenAnimationSeq_2 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, animSpeed / 10);

                            DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                            DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);

                            DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });

                            // A fixed 60-unit hop with 0.3 legs. It ignores sp.
                            jumpHeight = 60f;

                            DOTweenAnimationSeq_3 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y + jumpHeight, 0.3f);
                            DOTweenAnimationSeq_4 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y, 0.3f);

                            // This leg moves to where the image already is, so it only waits 4 +
                            // GetRndF(1). Its completion then flips the image and the shadow.
                            DOTweenAnimationSeq_5 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y, 4 + ExtensionMethods.GetRndF(1));
                            DOTween.OnComplete(DOTweenAnimationSeq_5, () => {
                                img.transform.localScale = Vector3.Scale(img.transform.localScale, new Vector3(-1, 1, 1));
                                plants.shadow.transform.localScale = Vector3.Scale(plants.shadow.transform.localScale, new Vector3(-1, 1, 1));
                            });


                            DOTween.SetEase(DOTweenAnimationSeq_3, Ease.OutQuad);
                            DOTween.SetEase(DOTweenAnimationSeq_4, Ease.InQuad);

                            DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4, DOTweenAnimationSeq_5 });

                            break;

                        default:
                            // Wider drift than Dodge: 20 / 2 = 10 plus half the GetRnd roll. A
                            // roll of 6 gives an offset of 13 before sp.
                            widthRandom = 20;

                            float _animSpeed1_1 = animSpeed / 3 + ExtensionMethods.GetRndF(animSpeed);
                            float _animSpeed2_1 = animSpeed / 3 + ExtensionMethods.GetRndF(animSpeed);

                            float widthAnim_1 = widthRandom / 2 + ExtensionMethods.GetRnd(widthRandom, true) / 2;
                            DOTweenAnimationSeq_1 = DOTween.DOLocalMoveX(img.rectTransform, standartPos.x + widthAnim_1 * sp, _animSpeed1_1);
                            DOTweenAnimationSeq_2 = DOTween.DOLocalMoveX(img.rectTransform, standartPos.x, _animSpeed2_1);

                            DOTween.SetEase(DOTweenAnimationSeq_1, Ease.Linear);
                            DOTween.SetEase(DOTweenAnimationSeq_2, Ease.Linear);

                            DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });

                            DOTweenAnimationSeq_3 = DOTween.DOLocalMoveX(plants.shadow.rectTransform, standartPos.x + widthAnim_1 * sp, _animSpeed1_1);
                            DOTweenAnimationSeq_4 = DOTween.DOLocalMoveX(plants.shadow.rectTransform, standartPos.x, _animSpeed2_1);

                            DOTween.SetEase(DOTweenAnimationSeq_3, Ease.Linear);
                            DOTween.SetEase(DOTweenAnimationSeq_4, Ease.Linear);

                            DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });

                            break;
                    }
                    break;


                case SeedsImageAnimation.Walk2:
                case SeedsImageAnimation.Walk2Bounce:
                    // Long diagonal walk: 200 / 2 = 100 plus half the width roll, and 50 plus half
                    // the height roll.
                    widthRandom = 200;
                    heightRandom = 100;

                    // A slow leg: a*10 + GetRndF(a)*20. With a = 0.5 and a roll of 0.25 this gives
                    // 5 + 5 = 10.
                    float _animSpeedRun_1 = animSpeed * 10 + ExtensionMethods.GetRndF(animSpeed) * 20;

                    float widthAnimRun = widthRandom / 2 + ExtensionMethods.GetRnd(widthRandom, true) / 2;
                    float heightAnimRun = heightRandom / 2 + ExtensionMethods.GetRnd(heightRandom, true) / 2;

                    // The sign comes from the pair's layout x. Spots on the right get 1 and spots
                    // on the left get -1.
                    int sign = plants.Rect.anchoredPosition.x < 0 ? -1 : 1;
                    // Abs then sign sets the facing outright instead of toggling it, so it
                    // overrides the mirroring chosen by the layout.
                    img.transform.localScale = new Vector3(sign * Mathf.Abs(img.transform.localScale.x), img.transform.localScale.y, 1);
                    plants.shadow.transform.localScale = new Vector3(sign * Mathf.Abs(plants.shadow.transform.localScale.x), plants.shadow.transform.localScale.y, 1);
                    // Moves by -sign on both axes. A right-side sprite heads left and down, and a
                    // left-side sprite heads right and up.
                    DOTweenAnimationSeq_1 = DOTween.DOLocalMove(img.rectTransform, standartPos + new Vector3(-sign * widthAnimRun * sp, -sign * heightAnimRun * sp, 0), _animSpeedRun_1);
                    // Turns the sprite around at the far end so it faces back the way it came.
                    DOTween.OnComplete(DOTweenAnimationSeq_1, () =>
                    {
                        img.transform.localScale = new Vector3(-sign * Mathf.Abs(img.transform.localScale.x), img.transform.localScale.y, 1);
                        plants.shadow.transform.localScale = new Vector3(-sign * Mathf.Abs(plants.shadow.transform.localScale.x), plants.shadow.transform.localScale.y, 1);
                    });
                    DOTweenAnimationSeq_2 = DOTween.DOLocalMove(img.rectTransform, standartPos, _animSpeedRun_1);
                    // Restores the starting facing once the sprite is back at standartPos.
                    DOTween.OnComplete(DOTweenAnimationSeq_2, () =>
                    {
                        img.transform.localScale = new Vector3(sign * Mathf.Abs(img.transform.localScale.x), img.transform.localScale.y, 1);
                        plants.shadow.transform.localScale = new Vector3(sign * Mathf.Abs(plants.shadow.transform.localScale.x), plants.shadow.transform.localScale.y, 1);
                    });



                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.Linear);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.Linear);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });

                    // The shadow follows the same path and leg lengths, but it is not flipped by
                    // these legs.
                    DOTweenAnimationSeq_3 = DOTween.DOLocalMove(plants.shadow.rectTransform, standartPos + new Vector3(-sign * widthAnimRun * sp, -sign * heightAnimRun * sp, 0), _animSpeedRun_1);
                    DOTweenAnimationSeq_4 = DOTween.DOLocalMove(plants.shadow.rectTransform, standartPos, _animSpeedRun_1);

                    DOTween.SetEase(DOTweenAnimationSeq_3, Ease.Linear);
                    DOTween.SetEase(DOTweenAnimationSeq_4, Ease.Linear);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });

                    // Walk2Bounce layers a Bouncing animation onto the same pair.
                    if (anim != SeedsImageAnimation.Walk2)
                    {
                        CloneImage(SeedsImageAnimation.Bouncing, index, pos, scale, true, plants);
                    }

                    break;

                case SeedsImageAnimation.RunRndDelayed:

                    // Horizontal run: 400 / 2 = 200 plus half the GetRnd(400, true) roll.
                    widthRandom = 400;

                    // Each run leg takes a*3 + GetRndF(a)*20. delay is rolled once and used for
                    // the waiting leg.
                    float _animSpeedRun_2 = animSpeed * 3 + ExtensionMethods.GetRndF(animSpeed) * 20;
                    float delay = 3 + ExtensionMethods.GetRndF(3);

                    float widthAnimRunDelayed = widthRandom / 2 + ExtensionMethods.GetRnd(widthRandom, true) / 2;

                    int sign1 = plants.Rect.anchoredPosition.x < 0 ? -1 : 1;
                    img.transform.localScale = new Vector3(sign1 * Mathf.Abs(img.transform.localScale.x), img.transform.localScale.y, 1);
                    plants.shadow.transform.localScale = new Vector3(sign1 * Mathf.Abs(plants.shadow.transform.localScale.x), plants.shadow.transform.localScale.y, 1);
                    // Runs away from its side, by -sign1 on x, and turns around on arrival.
                    DOTweenAnimationSeq_1 = DOTween.DOLocalMoveX(img.rectTransform, standartPos.x - sign1 * widthAnimRunDelayed * sp, _animSpeedRun_2);
                    DOTween.OnComplete(DOTweenAnimationSeq_1, () =>
                    {
                        img.transform.localScale = new Vector3(-sign1 * Mathf.Abs(img.transform.localScale.x), img.transform.localScale.y, 1);
                        plants.shadow.transform.localScale = new Vector3(-sign1 * Mathf.Abs(plants.shadow.transform.localScale.x), plants.shadow.transform.localScale.y, 1);
                    });
                    DOTweenAnimationSeq_2 = DOTween.DOLocalMoveX(img.rectTransform, standartPos.x, _animSpeedRun_2);
                    // This leg targets the position it already holds, so it only waits delay. Its
                    // completion then resets the facing.
                    DOTweenAnimationSeq_3 = DOTween.DOLocalMoveX(img.rectTransform, standartPos.x, delay);
                    DOTween.OnComplete(DOTweenAnimationSeq_3, () =>
                    {
                        img.transform.localScale = new Vector3(sign1 * Mathf.Abs(img.transform.localScale.x), img.transform.localScale.y, 1);
                        plants.shadow.transform.localScale = new Vector3(sign1 * Mathf.Abs(plants.shadow.transform.localScale.x), plants.shadow.transform.localScale.y, 1);
                    });



                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.Linear);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.Linear);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2, DOTweenAnimationSeq_3 });

                    // The shadow runs the same two legs with the same lengths as the image.
                    DOTweenAnimationSeq_4 = DOTween.DOLocalMoveX(plants.shadow.rectTransform, standartPos.x - sign1 * widthAnimRunDelayed * sp, _animSpeedRun_2);
                    DOTweenAnimationSeq_5 = DOTween.DOLocalMoveX(plants.shadow.rectTransform, standartPos.x, _animSpeedRun_2);
                    DOTweenAnimationSeq_6 = DOTween.DOLocalMoveX(img.rectTransform, standartPos.x, delay);

                    DOTween.SetEase(DOTweenAnimationSeq_4, Ease.Linear);
                    DOTween.SetEase(DOTweenAnimationSeq_5, Ease.Linear);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_4, DOTweenAnimationSeq_5, DOTweenAnimationSeq_6 });

                    // A Bouncing animation is always layered on the runner.
                    CloneImage(SeedsImageAnimation.Bouncing, index, pos, scale, true, plants);

                    break;

                case SeedsImageAnimation.CrazyChild:


                    // Index 0 gets a slow bounce with legs of 3a. Index 1 gets a hop and squash
                    // plus a delayed run. Other indices get nothing.
                    switch (index)
                    {
                        //Вверх - вниз
                        case 0:
                            DOTweenAnimationSeq_1 = DOTween.DOScaleY(img.rectTransform, standartHeight + standartHeight * 0.1f * sp, animSpeed * 3);
                            DOTweenAnimationSeq_2 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, animSpeed * 3);
                            DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                            DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);
                            DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });
                            break;

                        //Jumping
                        case 1:
                            jumpHeight = 20f;
                            DOTweenAnimationSeq_1 = DOTween.DOLocalMoveY(img.rectTransform, img.rectTransform.anchoredPosition.y + jumpHeight * sp, animSpeed);
                            DOTweenAnimationSeq_2 = DOTween.DOLocalMoveY(img.rectTransform, img.rectTransform.anchoredPosition.y, animSpeed);

                            DOTweenAnimationSeq_3 = DOTween.DOScaleY(img.rectTransform, standartHeight - 0.1f * sp, animSpeed / 4);
                            DOTweenAnimationSeq_4 = DOTween.DOScaleY(img.rectTransform, standartHeight * 1, animSpeed / 4);

                            DOTween.SetEase(DOTweenAnimationSeq_3, Ease.OutQuad);
                            DOTween.SetEase(DOTweenAnimationSeq_4, Ease.OutQuad);

                            DOTween.SetEase(DOTweenAnimationSeq_1, Ease.OutQuad);
                            DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InQuad);

                            DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2, DOTweenAnimationSeq_3, DOTweenAnimationSeq_4 });

                            // Nested call depth two: RunRndDelayed itself layers Bouncing onto the
                            // same pair.
                            CloneImage(SeedsImageAnimation.RunRndDelayed, index, pos, scale, true, plants);
                            break;
                    }
                    break;

                case SeedsImageAnimation.SwingDoubleJump:
                    // A randomized swing, plus a delayed double hop on the same image.
                    img.rectTransform.Rotate(new Vector3(0, 0, -10 * sp));
                    DOTweenAnimationSeq_1 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, 10 * sp), animSpeed / 2 + ExtensionMethods.GetRndF(animSpeed) / 2);
                    DOTweenAnimationSeq_2 = DOTween.To(() => img.rectTransform.localRotation, x => img.rectTransform.localRotation = x, new Vector3(0, 0, -10 * sp), animSpeed / 2 + ExtensionMethods.GetRndF(animSpeed) / 2);

                    DOTween.SetEase(DOTweenAnimationSeq_1, Ease.InOutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_2, Ease.InOutQuad);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_1, DOTweenAnimationSeq_2 });


                    // A hop of 100*sp and then 50*sp, with fixed legs of 0.3 and 0.2.
                    jumpHeight = 100f;
                    DOTweenAnimationSeq_3 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y + jumpHeight * sp, 0.3f);
                    DOTweenAnimationSeq_4 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y, 0.3f);
                    DOTweenAnimationSeq_5 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y + jumpHeight / 2 * sp, 0.2f);
                    DOTweenAnimationSeq_6 = DOTween.DOLocalMoveY(img.rectTransform, standartPos.y, 0.2f);

                    // The first hop waits 3 + GetRndF(3). The second waits a further 0.1 +
                    // GetRndF(0.1) after landing.
                    DOTween.SetDelay(DOTweenAnimationSeq_3, 3 + ExtensionMethods.GetRndF(3));
                    DOTween.SetDelay(DOTweenAnimationSeq_5, 0.1f + ExtensionMethods.GetRndF(0.1f));

                    DOTween.SetEase(DOTweenAnimationSeq_3, Ease.OutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_4, Ease.InQuad);

                    DOTween.SetEase(DOTweenAnimationSeq_5, Ease.OutQuad);
                    DOTween.SetEase(DOTweenAnimationSeq_6, Ease.InQuad);

                    DOTween.CreateSequence(new List<string> { DOTweenAnimationSeq_3, DOTweenAnimationSeq_4, DOTweenAnimationSeq_5, DOTweenAnimationSeq_6 });


                    break;
            }

            // Returns the new pair, or plantReady when one was given, so nested calls and C63 can
            // work with the same object.
            return plants;
        }
	}
}
