using UnityEngine;

/// <summary>
/// Share button of the level-complete panel; SuccessLevel sets the text to share.
/// </summary>
public class shareLevelCompleteOnFacebook : OnPressShare {
}
