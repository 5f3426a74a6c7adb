/*
 * Declares an empty view type for the jump activity that inherits all of its behaviour from
 * ActivityView.
 */
using UnityEngine;

public class JumpGameView : ActivityView {
}
