/*
 * Declares a popup type that adds nothing to PUIBase.
 */
using UnityEngine;


public class PUIPopupInputCoupon : PUIBase
{
}
