using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using UnityEngine.Assertions;

namespace iGUI
{
		public class iGUIPositionAndSizeAnimation : iGUITweenActionBase
		{
				public bool setPositionAndSizeOnComplete = false;

				[HideInInspector] public float[] fromValues;
			
				[HideInInspector] public float[] toValues;

				[HideInInspector] public int fromCount = 0;
				[HideInInspector] public int toCount = 0;

				[HideInInspector] public RectEnum[] fromKeys = new RectEnum[]{};

				[HideInInspector] public RectEnum[] toKeys = new RectEnum[]{};
		
				private float fromWidth = float.NaN;
				private float fromHeight = float.NaN;
				private float fromLeft = float.NaN;
				private float fromTop = float.NaN;
				private float toWidth = float.NaN;
				private float toHeight = float.NaN;
				private float toLeft = float.NaN;
				private float toTop = float.NaN;

				private Rect fromRect;
				private Rect toRect;
				private Rect targetRect;

				#if UNITY_EDITOR
				public override void initFromXmlNode (XmlNode node, Dictionary<string, iGUIElement> iGUIElementTable)
				{
						fromValues = new float[4];
						toValues = new float[4];
						fromCount = 0;
						toCount = 0;
						fromKeys = new RectEnum[4];
						toKeys = new RectEnum[4];
						base.initFromXmlNode (node, iGUIElementTable);
				}
				#endif

				public override void init (iGUIElement caller)
				{
						base.init (caller);

						fromWidth = float.NaN;
						fromHeight = float.NaN;
						fromLeft = float.NaN;
						fromTop = float.NaN;
						toWidth = float.NaN;
						toHeight = float.NaN;
						toLeft = float.NaN;
						toTop = float.NaN;
			
						for (int i = 0; i < fromCount; i++) {
								switch (fromKeys [i]) {
								case RectEnum.Height:
										fromHeight = fromValues [i];
										break;
								case RectEnum.Left:
										fromLeft = fromValues [i];
										break;
								case RectEnum.Top:
										fromTop = fromValues [i];
										break;
								case RectEnum.Width:
										fromWidth = fromValues [i];
										break;
								}
						}

						for (int i = 0; i < toCount; i++) {
								switch (toKeys [i]) {
								case RectEnum.Height:
										toHeight = toValues [i];
										break;
								case RectEnum.Left:
										toLeft = toValues [i];
										break;
								case RectEnum.Top:
										toTop = toValues [i];
										break;
								case RectEnum.Width:
										toWidth = toValues [i];
										break;
								}
						}
				}

				public override void act (iGUIElement target, Hashtable ht)
				{
						if (float.IsNaN (fromWidth)) {
								fromWidth = target.positionAndSize.width;
						}
						if (float.IsNaN (fromHeight)) {
								fromHeight = target.positionAndSize.height;
						}
						if (float.IsNaN (fromLeft)) {
								fromLeft = target.positionAndSize.x;
						}
						if (float.IsNaN (fromTop)) {
								fromTop = target.positionAndSize.y;
						}
						if (float.IsNaN (toWidth)) {
								toWidth = target.positionAndSize.width;
						}
						if (float.IsNaN (toHeight)) {
								toHeight = target.positionAndSize.height;
						}
						if (float.IsNaN (toLeft)) {
								toLeft = target.positionAndSize.x;
						}
						if (float.IsNaN (toTop)) {
								toTop = target.positionAndSize.y;
						}

						targetRect = new Rect (toLeft, toTop, toWidth, toHeight);
			
						fromRect = target.generateRect (new Rect (fromLeft, fromTop, fromWidth, fromHeight));
						toRect = target.generateRect (targetRect);
						target.updateRect (fromRect);

						ht.Add ("from", fromRect);
						ht.Add ("to", toRect);
						ht.Add ("onUpdate", "updateRect");
						iTweeniGUI.ValueTo (target.gameObject, ht);
				}

				public override void tweenComplete ()
				{
						if (setPositionAndSizeOnComplete) {
								foreach (iGUIElement target in targets) {
										target.setPositionAndSize (targetRect);
								}
						}
				}
		}
}
