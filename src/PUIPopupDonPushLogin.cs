/*
 * Empty popup type that adds nothing to PUIBase.
 */
using UnityEngine;

public class PUIPopupDonPushLogin : PUIBase
{
}
