/*
 * An empty ActivityView subclass that gives the archery game its own view type.
 */
using UnityEngine;

public class ArcheryGameView : ActivityView {
}
