/*
 * Empty component; attached to a GameObject it adds no behaviour.
 */
using UnityEngine;

public class RemoveAdsButton : MonoBehaviour {
}
