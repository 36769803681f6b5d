/*
 * Builds a vertical two-color gradient texture and draws it as the background of a GUIStyle box.
 * refreshRect compares every input with the snapshot taken at the last build and calls
 * refreshTexture only when something differs. refreshTexture fills solid bands, blends a band of
 * rows around position, and can scatter pixels for a grain effect. lockTexture freezes the result.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUIGradient : iGUIElement
	{
	    /// <summary>
	    /// Start color which is painted at upper part of the gradient
	    /// </summary>
	    public Color startColor = Color.white;
	    /// <summary>
        /// End color which is painted at lower part of the gradient
	    /// </summary>
	    public Color endColor = Color.black;
        /// <summary>
        /// Gradient color changing like midnight. [0.01 - 1]
        /// </summary>
	    public float sharpness = 1;
        /// <summary>
        /// Moves center of the gradient, positive values moves gradient lower, negative values moves it upper. [0 - 1]
        /// </summary>
	    public float position = 0.5f;
        /// <summary>
        /// Effect intensity of gradient, creates noise-like effect on gradient. [0-20]
        /// </summary>
        public float graininess;
        private float lastSharpness, lastPosition, lastGraininess;
        /// <summary>
        /// Turn on/off auto graininess
        /// </summary>
	    public bool autoGraininess = true;
        private bool lastAutoGraininess;
        /// <summary>
        /// Generated texture of gradient
        /// </summary>
        [System.NonSerialized]
	    public Texture2D texture;

        /// <summary>
        /// A flag to skip texture regeneration when animations are updating the element
        /// </summary>
        [System.NonSerialized]
        public bool isTextureLocked;
	    
        private GUIStyle style = new GUIStyle();
		private Rect lastRect = new Rect();
		/// <summary>
		/// The red starting colors make the first comparison with the default white and black
		/// colors differ.
		/// </summary>
		private Color lastStartColor = Color.red, lastEndColor = Color.red;

        /// <summary>
        /// Refreshes texture if any variable in gradient has been changed
        /// </summary>
        public override void refreshRect()
        {
            base.refreshRect();
            if(sharpness != lastSharpness || position != lastPosition || graininess != lastGraininess || lastAutoGraininess != autoGraininess || rect.height != lastRect.height || rect.width != lastRect.width || lastStartColor != startColor || lastEndColor != endColor )
                refreshTexture();
        }

        /// <summary>
        /// Lock son tekstur
        /// Only use if gradient's variables are fixed.
        /// </summary>
	    public void lockTexture()
	    {
	        // Requires a texture built by an earlier refresh. Apply(false, true) uploads it and
	        // makes it no longer readable, and the lock flag makes refreshTexture return early
	        // from then on.
	        if (isTextureLocked)
	        {
                Debug.LogWarning("Texture is already locked");
	        }
            else
            {
                texture.Apply(false, true);
                isTextureLocked = true;
            }
	    }

		//sharpness: 1:
		//start|     |
		//     |     |
		//start|     |
		//     |     |
		//start|end  |
		//   end|     |
		//     |     |
		//     |     |
		//   end|     |
        private void refreshTexture()
        {
            if(isTextureLocked)
                return;
            // Clamping writes back to the public fields, so the snapshot holds the clamped values.
            if (position < 0)
                position = 0;
            else if (position > 1)
                position = 1;
            if (sharpness < 0.01f)
                sharpness = 0.01f;
            int tHeight = Mathf.RoundToInt(rect.height);
            // The texture is as tall as the rect but only a third as wide, with at least one pixel
            // each way.
            int tWidth = Mathf.RoundToInt(rect.width / 3);

            if (tHeight < 1)
                tHeight = 1;
            if (tWidth < 1)
                tWidth = 1;

            Color[] colors = new Color[tHeight * tWidth];

            // The number of rows in the blend band: with tHeight 100, sharpness 1 gives 100 rows
            // and sharpness 2 gives 50.
            int sliceWidth = Mathf.RoundToInt(1 / sharpness * tHeight);

            // For white to black with 100 rows: distance 1 gives graininess 3, and the average is
            // 0.5. That makes 3 × 100/512 × 1.5 × 0.5 ≈ 0.44, so most random shifts round to zero.
            if (autoGraininess)
                graininess = findGraininess(findDistance(startColor, endColor)) * ((float)sliceWidth / 512) * (findAverage(startColor, endColor) + 1) * 0.5f;

            // Centers the band on position: with position 0.5, tHeight 100 and 50 rows, the band
            // covers rows 25 to 74.
            int sliceStart = Mathf.RoundToInt(position * tHeight - (sliceWidth / 2f));
            int sliceEnd = sliceStart + sliceWidth;

            if (tHeight < 1)
            {
                style.normal.background = null;
                return;
            }

            // The texture is created once and registered with the root's generated-texture lists.
            // Later builds resize it instead.
            if (texture == null)
            {
                texture = new Texture2D(tWidth, tHeight, TextureFormat.ARGB32, false);
                root._generatedTextures.Add(texture);
                root._generatedTextureParents.Add(this);
            }
            else
                texture.Resize(tWidth, tHeight);

            //for background fading
            Color[] calculatedColors = new Color[tHeight];

            // SetPixels rows run bottom to top, so rows below the band get endColor and rows above
            // it get startColor. This puts startColor at the top.
            for (int i = 0; i < sliceStart; i++)
                {
                    for (int j = 0; j < tWidth; j++)
                        colors[i * tWidth + j] = endColor;
                    calculatedColors[i] = endColor;
                }

            for (int i = sliceEnd; i < tHeight; i++)
                {
                    for (int j = 0; j < tWidth; j++)
                        colors[i * tWidth + j] = startColor;
                    calculatedColors[i] = startColor;
                }

            // The band may extend past the texture when sharpness is below 1 or position is near
            // an edge. Out-of-range rows are skipped.
            for (int i = sliceStart; i < sliceEnd; i++)
            {
                if (i > -1 && i < tHeight)
                {
                    calculatedColors[i] = Color.Lerp(endColor, startColor, (float)(i - sliceStart) / sliceWidth);
                }
            }
            for (int i = sliceStart; i < sliceEnd; i++)
            {
                if (i > -1 && i < tHeight)
                {
                    for (int j = 0; j < tWidth; j++)
                    {
                        // Each pixel takes the color of a row shifted randomly by up to
                        // ±graininess but keeps its own row's alpha. If the shifted row falls
                        // outside the texture, the pixel uses its own row's color.
                        int graininessShift = Mathf.RoundToInt(UnityEngine.Random.Range(-graininess, graininess));
                        int newIndex = i + graininessShift;
                        if (newIndex > -1 && newIndex < tHeight)
                        {
                            colors[i * tWidth + j] = calculatedColors[newIndex];
                            colors[i * tWidth + j].a = calculatedColors[i].a;
                        }
                        else
                        {
                            colors[i * tWidth + j] = calculatedColors[i];
                        }
                    }
                }
            }

            texture.SetPixels(colors);
            texture.Apply();
            style.normal.background = texture;
            style.border.left = tWidth;
            style.border.right = tWidth;
            // Auto graininess has already overwritten graininess, so the snapshot stores the
            // computed value.
            lastPosition = position;
            lastSharpness = sharpness;
			lastGraininess = graininess;
            lastRect = rect;
			lastStartColor = startColor;
			lastEndColor = endColor;
            lastAutoGraininess = autoGraininess;
        }
        /// <summary>
        /// Dummy, useless function.
        /// </summary>
        /// <param name="sharpness"></param>
        public void setSharpness(float sharpness)
        {
            // Neither setter rebuilds the texture. The change shows on the next refreshRect.
            this.sharpness = sharpness;
        }
        /// <summary>
        /// Moves gradient
        /// </summary>
        /// <param name="position"></param>
        public void setPosition(float position)
        {
            this.position = position;
        }

        internal override void draw()
        {
            beforeDraw();
            GUI.Box(rect, string.Empty, style);
            base.draw();
        }

        /// <summary>
        /// Mean absolute difference of the RGB channels, from 0 to 1. Alpha is ignored.
        /// </summary>
        private static float findDistance(Color c1, Color c2)
        {
            return (Mathf.Abs(c1.r - c2.r) + Mathf.Abs(c1.g - c2.g) + Mathf.Abs(c1.b - c2.b)) / 3f;
        }
        /// <summary>
        /// Piecewise-linear falloff from 20 for nearly equal colors down to 3 at distance 1. For
        /// example, distance 0.17 is halfway through the second segment and gives 14.
        /// </summary>
        private static float findGraininess(float distance)
        {
            if (distance < 0.09f)
            {
                return 20; //kan vara olika värden.
            }
            if (distance < 0.25f)
            {
                float distanceDiff = (distance - 0.09f);
                float fromDiff = (0.25f - 0.09f);
                return Mathf.Lerp(20f, 8f, distanceDiff / fromDiff);
            }
            if (distance < 0.33f)
            {
                float distanceDiff = (distance - 0.25f);
                float fromDiff = (0.33f - 0.25f);
                return Mathf.Lerp(8f, 5f, distanceDiff / fromDiff);
            }
            if (distance < 0.5f)
            {
                float distanceDiff = (distance - 0.33f);
                float fromDiff = (0.50f - 0.33f);
                return Mathf.Lerp(5f, 4f, distanceDiff / fromDiff);
            }
            if (distance < 1)
            {
                float distanceDiff = (distance - 0.5f);
                float fromDiff = (1 - 0.5f);
                return Mathf.Lerp(4f, 3f, distanceDiff / fromDiff);
            }
            return 3;
        }

        /// <summary>
        /// Mean of the six RGB channels of both colors, from 0 to 1.
        /// </summary>
        private static float findAverage(Color c1, Color c2)
        {
            return (c1.r + c2.r + c1.g + c2.g + c1.b + c2.b) / 6;
        }
	}
}
