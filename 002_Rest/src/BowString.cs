using UnityEngine;

[ExecuteInEditMode]
public class BowString : MonoBehaviour {
    GameObject _stringEnd1;
    GameObject _stringEnd2;
    GameObject _offHand;
    Animator _anim;
    LineRenderer _lineRenderer;
    Vector3 _stringMidPt = Vector3.zero;
        
	void Start () {
        _lineRenderer = gameObject.GetComponent<LineRenderer>();
        _stringEnd1 = gameObject.transform.Find("StringEnd1").gameObject;
        _stringEnd2 = gameObject.transform.Find("StringEnd2").gameObject;
        _stringMidPt = MidPointVector3(_stringEnd1.transform.localPosition, _stringEnd2.transform.localPosition);
		if(gameObject.transform.parent) {
			GameObject go = gameObject;
			// Walks up every ancestor until both an Animator and an off-hand muzzle are found;
			// either may stay null, which disables string tracking.
			do {
				go = go.transform.parent.gameObject;
				if(!_anim) _anim = go.GetComponent<Animator>();
				if(!_offHand) {
					UnitVFXController vfxController = go.GetComponent<UnitVFXController>();
					if(vfxController) {
						_offHand = vfxController.Muzzle;
					}
				}

				if(_anim && _offHand) {
					break;
				}
			} while(go.transform.parent);
		}
	}

    //This checks to see if the unit is dead and thus needs to turn off the string renderers
    void Update() {
		// Health below 0.01 deactivates this object, which also stops LateUpdate from moving the
		// string.
		if(_anim && _anim.GetFloat("Health") < 0.01f)
            gameObject.SetActive(false);
    }

    //Editing the transforms should be done in late update to allow the animator to set the incidental bones
    void LateUpdate() {
        if(_anim && _offHand) {
			//Check the progress through the abilities against the launch threshold
			AnimatorStateInfo abilityInfo = _anim.GetCurrentAnimatorStateInfo(0);
			float launchTime = _anim.GetFloat(Animator.StringToHash("ProjectileLaunch"));
			//If both the current animation is below the threshold and its either melee or projecitle then display the string
			if((abilityInfo.normalizedTime * 100) <= launchTime && (abilityInfo.IsName("Base Layer.MeleeAbility") || abilityInfo.IsName("Base Layer.ProjectileAbility"))) {
				// Point 1 is the string's middle vertex; it is moved into this object's local
				// space to follow the drawing hand.
				_lineRenderer.SetPosition(1, gameObject.transform.InverseTransformPoint(_offHand.transform.position));
			} else {
				// Otherwise the middle vertex rests halfway between the two string ends captured
				// in Start.
				_lineRenderer.SetPosition(1, _stringMidPt);
			}
        }
    }

    //Find the mid point between two local positions is done like this so we can avoid vector 2 version since it modifies vector 3 by setting z to 0
    static Vector3 MidPointVector3(Vector3 one, Vector3 two) {
        return new Vector3((one.x + two.x) / 2, (one.y + two.y) / 2, (one.z + two.z) / 2);
    }
}
