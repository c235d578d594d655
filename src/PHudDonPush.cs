/*
 * Empty HUD component deriving from PUIBase, with no behavior of its own.
 */
using UnityEngine;

public class PHudDonPush : PUIBase
{
}
