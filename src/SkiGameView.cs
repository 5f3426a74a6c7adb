/*
 * An ActivityView for the ski game that adds no behaviour of its own.
 */
using UnityEngine;

public class SkiGameView : ActivityView
{
    public SkiGameView()
    {
    }
}
