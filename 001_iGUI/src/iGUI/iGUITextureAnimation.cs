/*
 * Animates a texture on the iGUIElement of the same GameObject by writing successive entries of
 * images into a target named by a path string. play, pause, stop and playFromStart set m_state,
 * and Update advances the clock only while Playing. Update maps the clock to a frame index by
 * looping or ping-ponging, handles a finished cycle according to loopType, and writes a texture
 * only when the frame index changes. The target is resolved by reflection on the first write, and
 * it is cached together with the texture it replaced. This lets stop() or a new targetField
 * restore that original texture.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
 
namespace iGUI{
	public class iGUITextureAnimation : MonoBehaviour {
		/// <summary>
		/// Setting a path restores the original texture to the old target and clears the cache, so
		/// the next frame write resolves the new path. The path is either a field name, or a
		/// GUIStyle field name plus a state name whose background is animated.
		/// </summary>
		public string targetField {
			set {
				m_target = value;
				if (targetProperty != null){
					targetProperty.SetValue(targetStyleState, originalTexture, null);
				}else if (targetFieldInfo != null){
					targetFieldInfo.SetValue(targetElement, originalTexture);
				}
				targetFieldInfo = null;
				targetProperty = null;
			} 
			get {
				return m_target;
			}
		}

		[SerializeField, HideInInspector] private string m_target = string.Empty;
		
		/// <summary>
		/// Clock in seconds within the current cycle, and its value from the previous Update. If it
		/// drops, the clock wrapped and a cycle finished.
		/// </summary>
		private float totalTimePassed;
		private float lastTotalTimePassed;
		
		/// <summary>
		/// Reflection targets resolved from m_target. When targetProperty is set, it takes priority
		/// over targetFieldInfo.
		/// </summary>
		private FieldInfo targetFieldInfo;
		private PropertyInfo targetProperty;

		private Texture originalTexture;
		
		private iGUIElement targetElement;
		private GUIStyleState targetStyleState;

		private int imagesCount;
		
		public string name = "animation1";
		public List<Texture> images = new List<Texture>();
		public float framesPerSecond = 25;
		public bool autoPlay = true;
		public bool pingPong;

		iGUITextureAnimationState m_state;

		public iGUITextureAnimationState state{
			get{
				return m_state;	
			}
		}

		/// <summary>
		/// Both start at -10, which is outside any frame index, so the first computed frame differs
		/// from it and is written.
		/// </summary>
		private int lastFrame = -10;
		private int currentFrame = -10;

		private float frameDuration;
		private float animDuration;
		 
		public iGUITextureAnimationLoopType loopType = iGUITextureAnimationLoopType.Loop;

		[System.NonSerialized, HideInInspector]
		public iGUIAnimationEventCallback playCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIAnimationEventCallback playFromStartCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIAnimationEventCallback pauseCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIAnimationEventCallback stopCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIAnimationEventCallback cycleCompleteCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIAnimationEventCallback textureChangeCallback;

		private void Start(){
			if (autoPlay){
				playFromStart();
			}
		}
		
		/// <summary>
		/// For ping-pong from zero, the clock starts half a frame before zero plus 0.001. At 25 fps
		/// that is -0.02 + 0.001 = -0.019 seconds.
		/// </summary>
		public void play(){
			m_state = iGUITextureAnimationState.Playing;

			if (pingPong && totalTimePassed == 0){
				totalTimePassed = -1f/(2*framesPerSecond) + 0.001f;
			}
			
			executeCallback(playCallback);
		}
		
		void executeCallback(iGUIAnimationEventCallback callback){
			if (callback != null){
				callback(this);
			}
		}
		
		/// <summary>
		/// Resets the clock and then plays. The play callback fires before the playFromStart
		/// callback.
		/// </summary>
		public void playFromStart(){
			lastFrame = -10;
			totalTimePassed = 0;
			lastTotalTimePassed = 0;
			play();
			
			executeCallback(playFromStartCallback);
		}

		/// <summary>
		/// Writes the original texture back only if a target was already resolved, then rewinds the
		/// clock.
		/// </summary>
		public void stop(){
			if (targetElement == null){
				targetElement = GetComponent<iGUIElement>();
			}
			
			if (targetProperty != null){
				targetProperty.SetValue(targetStyleState, originalTexture, null);
			}else if (targetFieldInfo != null){
				targetFieldInfo.SetValue(targetElement, originalTexture);
			}
			
			totalTimePassed = 0;
			lastTotalTimePassed = 0;
			lastFrame = -10;
			
			m_state = iGUITextureAnimationState.Stopped;
			
			executeCallback(stopCallback);
		}

		/// <summary>
		/// The clock and frame are kept, so play() resumes from the same point.
		/// </summary>
		public void pause(){
			m_state = iGUITextureAnimationState.Paused;
			
			executeCallback(pauseCallback);
		}

		void Update(){
			if (m_state != iGUITextureAnimationState.Playing){
				return;
			}
			
			// The count and durations are recomputed each frame. Example: 10 images at 25 fps give
			// 0.04-second frames and a 0.4-second cycle.
			imagesCount = images.Count;

			lastTotalTimePassed = totalTimePassed;
			lastFrame = currentFrame;
			totalTimePassed += iGUIRoot.instance.deltaTime;
			frameDuration = 1.0f/framesPerSecond;
			animDuration = frameDuration * imagesCount;
	
			// The first playing Update only looks up the element. Nothing animates with fewer than
			// two images or an empty path.
			if (targetElement == null){
				targetElement = GetComponent<iGUIElement>();
			}else if (imagesCount > 1 && m_target.Length > 0){
				// The clock wraps at twice the cycle, PingPong runs forward and then back, and
				// half a frame is subtracted before rounding. Example: with 10 images at 25 fps, t
				// = 0.5 gives PingPong 0.3, then 0.28 after the subtraction, times 25 gives frame
				// 7.
				if (pingPong){
					totalTimePassed = totalTimePassed % (animDuration * 2);
					currentFrame = Mathf.RoundToInt((Mathf.PingPong(totalTimePassed, imagesCount*frameDuration) - frameDuration*0.5f) * framesPerSecond) % imagesCount;
				}else{
					// Example: t = 0.43 wraps to 0.03, and times 25 gives 0.75, which rounds to
					// frame 1.
					totalTimePassed = totalTimePassed % animDuration;
					currentFrame = Mathf.RoundToInt(totalTimePassed * framesPerSecond) % imagesCount;
				}
				
				if (lastTotalTimePassed > totalTimePassed){
					if (pingPong){
						switch (loopType){
						// Both pause types rewind the clock and return before this frame's texture
						// is written.
						case iGUITextureAnimationLoopType.Pause:
						case iGUITextureAnimationLoopType.RewindAndPause:
							pause();
							lastFrame = -10;
							totalTimePassed = 0;
							lastTotalTimePassed = 0;
							executeCallback (cycleCompleteCallback);
							return;
						case iGUITextureAnimationLoopType.Stop:
							stop ();
							executeCallback(cycleCompleteCallback);
							return;
						default:
							executeCallback(cycleCompleteCallback);
							break;
						}
					}else{
						switch (loopType){
						// Pause rewinds and returns without writing. RewindAndPause also pauses
						// and rewinds, but breaks out, so the cycle callback and this frame's
						// texture write still run.
						case iGUITextureAnimationLoopType.Pause:
							pause();
							lastFrame = -10;
							totalTimePassed = 0;
							lastTotalTimePassed = 0;
							executeCallback (cycleCompleteCallback);
							return;
						case iGUITextureAnimationLoopType.RewindAndPause:
							pause();
							lastFrame = -10;
							totalTimePassed = 0;
							lastTotalTimePassed = 0;
							break;
						case iGUITextureAnimationLoopType.Stop:
							stop ();
							executeCallback(cycleCompleteCallback);
							return;
						}
						executeCallback(cycleCompleteCallback);
					}
				}
				
				// The first write resolves the path. A field name gives a FieldInfo on the
				// element. A field.state path reads that GUIStyle, gets the state through
				// getCamelCase and targets its background, saving the current texture as
				// originalTexture.
				if (lastFrame != currentFrame){
					if (targetProperty != null){
						targetProperty.SetValue(targetStyleState, images[currentFrame], null);
						executeCallback(textureChangeCallback);
					}else if (targetFieldInfo == null){
						string[] args = m_target.Split (new char[]{'.'});
						
						targetFieldInfo = targetElement.GetType().GetField(args[0]);
						if (args.Length > 1){
							targetProperty = targetFieldInfo.FieldType.GetProperty (iGUIElement.getCamelCase(args[1])).PropertyType.GetProperty("background");
							GUIStyle style = targetFieldInfo.GetValue(targetElement) as GUIStyle;
							targetStyleState = targetFieldInfo.FieldType.GetProperty (iGUIElement.getCamelCase(args[1])).GetValue(style, null) as GUIStyleState;
							originalTexture = targetProperty.GetValue (targetStyleState, null) as Texture;
						}else{
							originalTexture = targetFieldInfo.GetValue (targetElement) as Texture;
						}
						
						if (targetProperty != null){
							targetProperty.SetValue(targetStyleState, images[currentFrame], null);
							executeCallback(textureChangeCallback);
						}else if (targetFieldInfo != null){
							targetFieldInfo.SetValue(targetElement, images[currentFrame]);
							executeCallback(textureChangeCallback);
						}
					}else{
						// A cached plain field target receives the new frame directly.
						targetFieldInfo.SetValue(targetElement, images[currentFrame]);
						executeCallback(textureChangeCallback);
					}
				}
			}
		}
	}
}
