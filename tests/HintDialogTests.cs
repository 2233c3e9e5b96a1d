/*
 * Opens the hidden hint dialog through Scene.At and checks three things: HintType enables only its
 * own icon, texts set beforehand reach the labels when it opens, and OK and Cancel give one answer
 * per opening.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HintDialogTests : SceneTest
{
	[Fact]
	public void DialogShowsItsHintAndAnswersOneClickEachTimeItOpens()
	{
		GameObject dialog = Scene.At("UI Root/Camera/HintDialogBox");
		MyHintDialogBoxManager hint = dialog.GetComponent<MyHintDialogBoxManager>();
		List<bool> answers = new List<bool>();
		hint.dialogBoxDelegate = answers.Add;
		foreach (MyHintEnum type in new[] { MyHintEnum.HINT_SOLVE_QUESTION, MyHintEnum.HINT_SHOW_LETTER, MyHintEnum.HINT_REMOVE_LETTER })
		{
			hint.HintType = type;
			Assert.Equal(new[] { type == MyHintEnum.HINT_SOLVE_QUESTION, type == MyHintEnum.HINT_SHOW_LETTER, type == MyHintEnum.HINT_REMOVE_LETTER },
				new[] { hint.SolveHintIcon.enabled, hint.ShowLetterHintIcon.enabled, hint.RemoveLetterHintIcon.enabled });
		}
		hint.TitleText = "Remove a letter";
		hint.MessageText = "It costs 50 coins";
		
		dialog.SetActive(true);
		Assert.Equal("Remove a letter", GameObject.Find("UI Root/Camera/HintDialogBox/Title").GetComponent<UILabel>().text);
		Assert.Equal("It costs 50 coins", GameObject.Find("UI Root/Camera/HintDialogBox/Message").GetComponent<UILabel>().text);
		hint.OkButton.SendMessage("OnClick");
		// OK hides the dialog, plays the click and answers true; the clicks that follow, on a
		// hidden dialog, add no answer.
		Assert.False(dialog.activeSelf);
		Assert.Equal(1, Logged("PlayOneShot: click"));
		hint.OkButton.SendMessage("OnClick");
		hint.CancelButton.SendMessage("OnClick");
		Assert.Equal(new[] { true }, answers);
		
		dialog.SetActive(true);
		hint.CancelButton.SendMessage("OnClick");
		Assert.False(dialog.activeSelf);
		Assert.Equal(new[] { true, false }, answers);
		// Closing the dialog leaves the main menu under it showing.
		Assert.True(GameObject.Find("UI Root/Camera/MainMenuScreen").activeSelf);
	}
}
