/*
 * Puts DefaultSprite on the object's SpriteRenderer once at Start, if both exist, then disables
 * itself.
 */
using UnityEngine;

namespace Mineria.GUI {
	public class SetDefaultSprite : MonoBehaviour {
		public Sprite DefaultSprite;

		// Use this for initialization
		void Start () {
			if (null != DefaultSprite) {
				SpriteRenderer sr = GetComponent<SpriteRenderer> ();
				if (null != sr) {
					sr.sprite = DefaultSprite;
					}
				}
			this.enabled = false;
			}
		}
	}
