/*
 * Turns a stream of touches into a gesture id, one decision per pushed touch. init must run before
 * pushTouch: it sizes the shared touch buffer and registers the recognitors, whose list order
 * gives ids 1 to 5, matching the constants above. pushTouch refreshes the static velocity, delta
 * and time values that the recognitors read, then stores the id of the first recognitor that
 * accepts, or 0 if none does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace iGUI
{
	public class GestureManager
	{
		public static int SwipeRight = 1;
		public static int SwipeLeft = 2;
		public static int SwipeUp = 3;
		public static int SwipeDown = 4;
		public static int SingleTap = 5;
		public static int frameBufferCount = 3;

		private static int gestureIdPool = 1;
		private static int m_gestureId = 0;
		public static int gestureId{
			get{ return m_gestureId; }
		}
		private static FixedQueue<Touch> m_touchQueue;
		public static FixedQueue<Touch> touchQueue{ 
			get{ 
				return m_touchQueue;
			}
		}

		private static Vector2 m_velocityVector;
		public static Vector2 velocityVector{ 
			get{ 
				return m_velocityVector;
			}
		}
		private static Vector2 m_totalDeltaPosition;
		public static Vector2 totalDeltaPosition{ 
			get{ 
				return m_totalDeltaPosition;
			}
		}
		private static float m_totalDeltaTime;
		public static float totalDeltaTime{ 
			get{ 
				return m_totalDeltaTime;
			}
		}
		public static bool isReady = false;

		private static List<GestureRecognitor> recognitors = new List<GestureRecognitor>();

		internal static void init(){
			m_touchQueue = new FixedQueue<Touch>(frameBufferCount);
			recognitors.Clear();
			recognitors.Add(new SwipeRight());
			recognitors.Add(new SwipeLeft());
			recognitors.Add(new SwipeUp());
			recognitors.Add(new SwipeDown());
			recognitors.Add(new SingleTap());
		}

		internal static int getUniqueId(){
			return gestureIdPool++;
		}

		internal static void pushTouch( Touch touch ){
			m_gestureId = 0;
			if(touch.phase == TouchPhase.Began){
				m_touchQueue.Clear();
				m_touchQueue.Queue(touch);
			}else{
				m_touchQueue.Queue(touch);
				m_totalDeltaTime =0;
				for(int i =0; i<m_touchQueue.Count;i++){
					m_totalDeltaTime+=m_touchQueue.Get(i).deltaTime;
				}
				// Below this total the values are zeroed rather than divided, which avoids huge
				// velocities from near-zero time.
				if( m_totalDeltaTime > 0.01f){
					// First is the newest touch and Last the oldest, so this is oldest minus
					// newest; e.g. oldest (100,200) and newest (300,200) over 0.05 s give velocity
					// (-4000,0), which SwipeRight accepts.
					m_totalDeltaPosition = m_touchQueue.Last.position - m_touchQueue.First.position;
					m_velocityVector = m_totalDeltaPosition/m_totalDeltaTime;
					// Flips y so that Unity's upward screen axis counts as negative.
					m_velocityVector.y *=-1;
				}else{
					m_totalDeltaPosition = Vector2.zero;
					m_totalDeltaTime =0;
					m_velocityVector = Vector2.zero;
				}
				int id =1;
				foreach(GestureRecognitor gr in recognitors){
					if(gr.validateGesture()){
						m_gestureId = id;
						break;
					}
					id++;
				}
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
					m_touchQueue.Clear();
				}
			}
		}
	}
}
