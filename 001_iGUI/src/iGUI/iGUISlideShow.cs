/*
 * Shows a sequence of textures in one rect, fading each in, holding it and fading it out before
 * the next, once or in a loop, optionally shuffled. Each image owns one entry in the parallel
 * arrays images, styles, labels, sizes and scaleModes and in the opacities and enables lists;
 * adding, removing and shuffling keep them aligned by index. draw starts a chain of coroutines
 * (enableImage, waitImage, disableImage) that hand off from one image to the next and write the
 * state draw uses. Without loop, the last fade-out disables the element and raises Complete.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace iGUI
{
    public class iGUISlideShow : iGUIElement
    {
        #region Actions & Events

        /// <summary>
        /// Executed after <c>complete</c> event. It is only valid when <c>loop</c> variable is set to false.
        /// </summary>
        public iGUIAction[] onComplete = new iGUIAction[0];

        /// <summary>
        /// Delegate that is being called within <c>complete</c> event.
        /// </summary>
        [NonSerialized()]
        [HideInInspector()]
        public iGUIEventCallback completeCallback;

        #endregion // Actions & Events

        #region Variable Section

        /// <summary>
        /// Time to show an image.
        /// </summary>
        public float imageDuration = 2;
        /// <summary>
        /// Time to wait when an image fades in.
        /// </summary>
        public float imageFadeInTime = 1;
        /// <summary>
        /// Time to wait between images.
        /// </summary>
        public float imageBetweenTime = 0f;
        /// <summary>
        /// Time to wait as a next image fades out.
        /// </summary>
        public float imageFadeOutTime = 1;
        /// <summary>
        /// Repeat images until stopped. Stopped by default.
        /// </summary>
        public bool loop = false;
        /// <summary>
        /// Target textures that will be displayed inside empty element.
        /// </summary>
        public Texture2D[] images = new Texture2D[0];
        /// <summary>
        /// Delay before the next image starts fading in, counted from when the current one starts
        /// fading out: fade-out time plus gap, floored at 0. With a fade-out of 1 and a gap of
        /// -0.5, the next image starts 0.5 into the fade-out, so the two overlap.
        /// </summary>
        private float timeBetweenDisableEnable;
        private int imageCount;

        /// <summary>
        /// Is the slideshow completed fully?
        /// Returns true after sequence if and only if <c>loop</c> is false.
        /// </summary>
        [HideInInspector()]
        public bool completed = false;
        /// <summary>
        /// Display images in a random order.
        /// </summary>
        public bool shuffle = false;

        /// <summary>
        /// Skins of the images.
        /// </summary>
        [HideInInspector()]
        public GUIStyle[] styles = new GUIStyle[0];

        /// <summary>
        /// Displayed image texts.
        /// </summary>
        public GUIContent[] labels = new GUIContent[0];

        /// <summary>
        /// Image sizes. (If you set x and y both to zero then element size will be set. This is important for instantiating slideshows via code.)
        /// </summary>
        public Vector2[] sizes = new Vector2[0];

        /// <summary>
        /// Set the display mode of the image. (By default it is set to scaleAndCrop.)
        /// </summary>
        public iGUIImageScaleMode[] scaleModes = new iGUIImageScaleMode[0];

        /// <summary>
        /// Per-image alpha and visibility, written by the coroutines and read by draw. refreshStyle
        /// fills them once with one entry per image, and addImage and removeImage keep them in
        /// step.
        /// </summary>
        private List<float> opacities = new List<float>();
        private List<bool> enables = new List<bool>();
        #endregion

        Color colorLocal = Color.white;
        /// <summary>
        /// Set so the next draw starts the sequence; set again when the element is re-enabled.
        /// </summary>
        private bool willStart = true;
        /// <summary>
        /// Enabled state seen by the previous draw, used to detect enabling and disabling.
        /// </summary>
        private bool lastEnabledLocal = true;

        /// <summary>
        /// Makes an unset size fill the whole container and, in the editor, starts with one
        /// built-in logo texture so the element shows something.
        /// </summary>
        public override void onCreate()
        {
            base.onCreate();

            // if position and size of the element is not set
            if (Mathf.Approximately(this.positionAndSize.x, 0.5f)
                && Mathf.Approximately(this.positionAndSize.y, 0.5f)
                && Mathf.Approximately(this.positionAndSize.width, 0.5f)
                && Mathf.Approximately(this.positionAndSize.height, 0.5f))
            {
                this.positionAndSize.width = 1;
                this.positionAndSize.height = 1;
            }

            if (!Application.isPlaying && images.Length == 0)
            {
                this.images = new Texture2D[1];
                images[0] = iGUIRoot.getTexture("iGUILogoTransparent");
            }
        }

        protected override void afterInit()
        {
            this.initActions(onComplete);
        }

        #region Extra

        public override List<string> getEventNames()
        {
            base.getEventNames();
            eventNames.Add("Complete");
            return eventNames;
        }

        public override void refreshStyle()
        {
            if (Application.isPlaying)
            {
                // A single looping image is doubled into two identical entries, so the fade-out of
                // one and the fade-in of the next write to different opacity slots instead of the
                // same one.
                if (images.Length == 1 && loop)
                {
                    Texture2D source = images[0];
                    images = new Texture2D[2];
                    images[0] = source;
                    images[1] = source;
                    GUIContent label = labels[0];
                    labels = new GUIContent[2];
                    labels[0] = label;
                    labels[1] = label;
                    GUIStyle style = styles[0];
                    styles = new GUIStyle[2];
                    styles[0] = style;
                    styles[1] = style;
                    Vector2 size = sizes[0];
                    sizes = new Vector2[2];
                    sizes[0] = size;
                    sizes[1] = size;
                    iGUIImageScaleMode mode = scaleModes[0];
                    scaleModes = new iGUIImageScaleMode[2];
                    scaleModes[0] = mode;
                    scaleModes[1] = mode;
                    setInitialSizes();
                }
                timeBetweenDisableEnable = imageFadeOutTime + imageBetweenTime < 0 ? 0 : imageFadeOutTime + imageBetweenTime;
                imageCount = images.Length;
                // The opacity and visibility lists are filled only once; later changes in count go
                // through addImage and removeImage.
                if (enables.Count == 0)
                {
                    for (int i = 0; i < imageCount; i++)
                    {
                        opacities.Add(0);
                        enables.Add(false);
                    }
                }
                // Points each style at its image and applies the image's scale mode for this
                // element's rect.
                for (int i = styles.Length, j = 0; j < i; j++)
                {
                    styles[j].normal.background = images[j];
                    iGUIRoot.applyImageScaleMode(styles[j], sizes[j], rect, scaleModes[j]);
                }

                if (shuffle)
                {
                    shuffleAll();
                }
            }
            else // if not playing then process synchronously in order to catch when 
                // a new image is added via and same counted textures replaced via inspector.
            {
                // In the editor, the parallel arrays are resized to match images whenever the
                // texture count changes in the inspector, and new slots get an empty style.
                if (styles.Length != images.Length)
                {
                    Array.Resize(ref styles, images.Length);
                }
                if (labels.Length != images.Length)
                {
                    Array.Resize(ref labels, images.Length);
                }
                if (sizes.Length != images.Length)
                {
                    Array.Resize(ref sizes, images.Length);
                }
                if (scaleModes.Length != images.Length)
                {
                    Array.Resize(ref scaleModes, images.Length);
                }
                setInitialSizes();
                for (int i = styles.Length, j = 0; j < i; j++)
                {
                    if (styles[j] == null)
                    {
                        styles[j] = new GUIStyle();
                    }
                    styles[j].normal.background = images[j];
                    iGUIRoot.applyImageScaleMode(styles[j], sizes[j], rect, scaleModes[j]);
                }
            }
        }

        /// <summary>
        /// A size left at (0,0) takes the texture's own pixel size; e.g. a 512 by 256 image gets
        /// (512, 256).
        /// </summary>
        private void setInitialSizes()
        {
            for (int i = sizes.Length, j = 0; j < i; j++)
            {
                if (sizes[j].x == 0 && sizes[j].y == 0)
                {
                    sizes[j].x = images[j].width;
                    sizes[j].y = images[j].height;
                }
            }
        }
        #endregion
        internal override void draw()
        {
            // Starts the sequence once per start or re-enable, with the first image fading in
            // after a one-second delay; disabling the element stops all of its running coroutines.
            if (willStart && Application.isPlaying && imageCount > 0)
            {
                StartCoroutine(enableImage(0, 1));
                willStart = false;
            }
            if (lastEnabledLocal && !enabled)
            {
                StopAllCoroutines();
            }
            if (!lastEnabledLocal && enabled)
            {
                this.willStart = true;
            }
            lastEnabledLocal = enabled;
            beforeDraw();

            // Only images with enables set are drawn, so at most the fading-out image and the next
            // one overlap.
            for (int i = 0; i < imageCount; i++)
            {
                if (enables[i])
                {
                    drawImage(i);
                }
            }
            base.draw();
        }

        /// <summary>
        /// Waits delay seconds of real time, then marks the image visible and raises its opacity
        /// from 0 to 1 along SmoothStep over imageFadeInTime, then hands over to waitImage. Timing
        /// uses realtimeSinceStartup, so Time.timeScale doesn't change it.
        /// </summary>
        IEnumerator enableImage(int index, float delay)
        {
            float startTime = Time.realtimeSinceStartup;
            float timer = startTime + delay;

            while (Time.realtimeSinceStartup < timer)
            {
                yield return null;
            }
            this.enables[index] = true;

            startTime = Time.realtimeSinceStartup;
            timer = startTime + imageFadeInTime;
            float t = 0;
            float speed = 1f / imageFadeInTime;

            while (Time.realtimeSinceStartup < timer)
            {
                t = (Time.realtimeSinceStartup - startTime) * speed;
                this.opacities[index] = Mathf.SmoothStep(0, 1, t);
                yield return null;
            }
            this.opacities[index] = 1;

            StartCoroutine(waitImage(index));
        }

        /// <summary>
        /// Holds the image fully visible for imageDuration seconds, then starts its fade-out.
        /// </summary>
        IEnumerator waitImage(int index)
        {
            float startTime = Time.realtimeSinceStartup;
            float timer = startTime + imageDuration;

            while (Time.realtimeSinceStartup < timer)
            {
                yield return null;
            }
            StartCoroutine(disableImage(index));
        }

        /// <summary>
        /// First starts the next image's enableImage, delayed by timeBetweenDisableEnable so it can
        /// overlap this fade-out, then fades this image from 1 to 0. After the last image, loop
        /// wraps to index 0, reshuffling first when shuffle is set; without loop nothing follows.
        /// </summary>
        IEnumerator disableImage(int index)
        {
            if (index + 1 == imageCount)
            {
                if (loop)
                {
                    if (this.shuffle)
                    {
                        shuffleAll();
                    }
                    StartCoroutine(enableImage((index + 1) % imageCount, timeBetweenDisableEnable));
                }
            }
            else
            {
                StartCoroutine(enableImage((index + 1), timeBetweenDisableEnable));
            }

            float startTime = Time.realtimeSinceStartup;
            float timer = startTime + imageFadeOutTime;
            float t = 0;
            float speed = 1f / imageFadeOutTime;

            while (Time.realtimeSinceStartup < timer)
            {
                t = (Time.realtimeSinceStartup - startTime) * speed;
                this.opacities[index] = Mathf.SmoothStep(1, 0, t);
                yield return null;
            }
            this.opacities[index] = 0;
            this.enables[index] = false;

            // The last image of a non-looping show has faded out: the element marks itself
            // completed, disables itself, and raises Complete, the callback and the onComplete
            // actions.
            if (index + 1 == imageCount && !loop)
            {
                this.completed = true;
                this.setEnabled(false);
                executeEvent("Complete");
                if (completeCallback != null)
                {
                    completeCallback(this);
                }
                executeActions(onComplete);
            }
        }

        /// <summary>
        /// Multiplies the image's opacity into the current GUI alpha (alpha 0.8 and opacity 0.5
        /// give 0.4) and restores the alpha afterwards.
        /// </summary>
        private void drawImage(int index)
        {
            float orginalAlfa = GUI.color.a;
            colorLocal.a = orginalAlfa * opacities[index];
            GUI.color = colorLocal;

            GUI.Box(rect, labels[index], styles[index]);

            colorLocal.a = orginalAlfa;
            GUI.color = colorLocal;
        }
        /// <summary>
        /// Swaps the entries at the same two indexes in every per-image array and list, so each
        /// image keeps its own label, style, size, scale mode, opacity and visibility.
        /// </summary>
        private void shuffleAll()
        {
            int n = images.Length - 1;
            while (n > 1)
            {
                int k = UnityEngine.Random.Range(0, n);
                n--;
                Texture2D temp = images[n];
                images[n] = images[k];
                images[k] = temp;

                GUIContent labelTemp = labels[n];
                labels[n] = labels[k];
                labels[k] = labelTemp;

                GUIStyle styleTemp = styles[n];
                styles[n] = styles[k];
                styles[k] = styleTemp;

                bool enableTemp = enables[n];
                enables[n] = enables[k];
                enables[k] = enableTemp;

                float opacityTemp = opacities[n];
                opacities[n] = opacities[k];
                opacities[k] = opacityTemp;

                Vector2 sizeTemp = sizes[n];
                sizes[n] = sizes[k];
                sizes[k] = sizeTemp;

                iGUIImageScaleMode scaleModeTemp = scaleModes[n];
                scaleModes[n] = scaleModes[k];
                scaleModes[k] = scaleModeTemp;
            }
        }

        #region Insert & Remove
        /// <summary>
        /// Adds new image to slideshow.
        /// </summary>
        /// <param name="image">Image</param>
        /// <param name="scaleMode">Image display mode.</param>
        public void addImage(Texture2D image, iGUIImageScaleMode scaleMode)
        {
            // Appends the image in a hidden, transparent state, grows the other arrays to match,
            // sets the new scale mode, fills in sizes and styles, then calls refreshStyle. The new
            // label is null and the new size is (0,0), so the texture's own size is used.
            Array.Resize<Texture2D>(ref images, images.Length + 1);
            images[images.Length - 1] = image;
            enables.Add(false);
            opacities.Add(0);

            if (styles.Length != images.Length)
            {
                Array.Resize(ref styles, images.Length);
            }
            if (labels.Length != images.Length)
            {
                Array.Resize(ref labels, images.Length);
            }
            if (sizes.Length != images.Length)
            {
                Array.Resize(ref sizes, images.Length);
            }
            if (scaleModes.Length != images.Length)
            {
                Array.Resize(ref scaleModes, images.Length);
            }

            scaleModes[scaleModes.Length - 1] = scaleMode;
            setInitialSizes();
            for (int i = styles.Length, j = 0; j < i; j++)
            {
                if (styles[j] == null)
                {
                    styles[j] = new GUIStyle();
                }
                styles[j].normal.background = images[j];
                iGUIRoot.applyImageScaleMode(styles[j], sizes[j], rect, scaleModes[j]);
            }

            refreshStyle();
        }
        /// <summary>
        /// Removes the image from slideshow.
        /// </summary>
        /// <param name="index">Index of the image that will be removed.</param>
        public void removeImage(int index)
        {
            // Removes the index from every per-image array and list, then rebuilds the styles for
            // the remaining images.
            images = RemoveAt<Texture2D>(images, index);
            enables.RemoveAt(index);
            opacities.RemoveAt(index);
            styles = RemoveAt<GUIStyle>(styles, index);
            labels = RemoveAt<GUIContent>(labels, index);
            sizes = RemoveAt<Vector2>(sizes, index);
            scaleModes = RemoveAt<iGUIImageScaleMode>(scaleModes, index);

            setInitialSizes();

            for (int i = styles.Length, j = 0; j < i; j++)
            {
                if (styles[j] == null)
                {
                    styles[j] = new GUIStyle();
                }
                styles[j].normal.background = images[j];
                iGUIRoot.applyImageScaleMode(styles[j], sizes[j], rect, scaleModes[j]);
            }

            refreshStyle();
        }

        /// <summary>
        /// Removes the image from slideshow.
        /// </summary>
        /// <param name="image">Image that will be removed.</param>
        public void removeImage(Texture2D image)
        {
            // Linear search for the first matching texture; its index is passed on to the index
            // overload.
            int index = 0;
            foreach (Texture2D current in images)
            {
                if (current == image)
                {
                    break;
                }
                index++;
            }
            removeImage(index);
        }

        /// <summary>
        /// Copies everything before index, then everything after it shifted one slot left:
        /// [a,b,c,d] with index 1 gives [a,c,d].
        /// </summary>
        internal static T[] RemoveAt<T>(T[] source, int index)
        {
            T[] dest = new T[source.Length - 1];
            if (index > 0)
                Array.Copy(source, 0, dest, 0, index);

            if (index < source.Length - 1)
                Array.Copy(source, index + 1, dest, index, source.Length - index - 1);

            return dest;
        }
        #endregion
    }
}
