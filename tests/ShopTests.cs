/*
 * Checks how score and purchases are spent and granted: buying an ability with finalScore, the
 * locks on what is not owned, the store screen swap, in-app purchases and restore, rewarded ads,
 * the like button, the modal panel and native popups. Each test builds only the objects a
 * component needs with Scenes.Make and the small helpers at the end, calls the component's public
 * method and checks the GameController. Saved makes a second controller from the save file to show
 * what was written, and a missing file at SavePath shows nothing was. Log captures Console output,
 * where purchase outcomes are written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest {

	[Fact]
	public void ShopSellsATierForItsPriceLocksWhatIsNotOwnedAndSwapsStoreButtons () {
		// Score 100 and price 60 leave 40; buying Jump3 raises jumpVelocity to 17.5 and unlocks
		// HippetyHop.
		GameController gc = StartGame (g => g.finalScore = 100);
		GameObject shown = Obj ("GameButton", false), price = Obj ("Price");
		Image two = Scenes.Make ("Two", g => g.AddComponent<Image> ().color = Color.red).GetComponent<Image> ();
		Button ability = Btn ("Ability", null);
		ability.interactable = false;
		GetAbility shop = Scenes.Make ("Jump3", g => {
			GetAbility a = g.AddComponent<GetAbility> ();
			a.price = 60;
			a.abilityButton = ability;
			a.gameCanvasButton = shown;
			a.priceText = price;
			a.imageOfTwo = two;
		}).GetComponent<GetAbility> ();
		shop.GetMyAbility ("Jump3");
		Assert.Equal (40, gc.finalScore);
		Assert.Equal (17.5f, gc.jumpVelocity);
		Assert.Contains ("HippetyHop", gc.achievementsList);
		Assert.True (gc.achievUnlocked);
		// The ability button becomes usable and the game button shows, while the price and the
		// shop item itself are hidden.
		Assert.True (ability.interactable && shown.activeSelf && !price.activeSelf && !shop.gameObject.activeSelf);
		// imageOfTwo turns from red to white.
		Assert.Equal (Color.white, two.color);
		GameController saved = Saved ();
		Assert.Equal (40, saved.finalScore);
		Assert.Equal (17.5f, saved.jumpVelocity);
		Assert.Contains ("Jump3", saved.abilitiesList);

		// Jump3 is owned now, but Melt2 and Freeze3 are not. The owned button turns interactable
		// though it starts off, and the Melt2 button turns off though it starts on. Images start
		// at alpha 0.2 and end at 1 when owned and 0.5 when not.
		GameObject ownedButton = Lock ("Jump3", true, false), lockedButton = Lock ("Melt2", true, true);
		GameObject ownedImage = Lock ("Jump3", false, false), lockedImage = Lock ("Freeze3", false, false);
		EngineHost.RunFrames (1);
		Assert.True (ownedButton.GetComponent<Button> ().interactable);
		Assert.False (lockedButton.GetComponent<Button> ().interactable);
		Assert.Equal (1f, ownedImage.GetComponent<Image> ().color.a);
		Assert.Equal (0.5f, lockedImage.GetComponent<Image> ().color.a);

		GameObject text = Obj ("Text"), buy = Obj ("Buy"), small = Obj ("Small", false), big = Obj ("Big", false);
		GoToStore store = Scenes.Make ("Store", g => {
			GoToStore s = g.AddComponent<GoToStore> ();
			s.textPlace = text;
			s.buyButton = buy;
			s.smallPackButton = small;
			s.bigPackButton = big;
		}).GetComponent<GoToStore> ();
		// The small and big pack buttons start hidden; GoToMyStore swaps them in for the text and
		// buy button, and ReturnFromStore swaps all four back.
		store.GoToMyStore ();
		Assert.True (!text.activeSelf && !buy.activeSelf && small.activeSelf && big.activeSelf);
		store.ReturnFromStore ();
		Assert.True (text.activeSelf && buy.activeSelf && !small.activeSelf && !big.activeSelf);
	}

	[Fact]
	public void TooLittleMoneyBuysNothingAndOpensTheNotEnoughMoneyForm () {
		GameController gc = StartGame (g => g.finalScore = 50);
		ModalPanel panel = Panel ();
		GameObject powers = Scenes.Make ("PowersCanvas", g => g.AddComponent<ShowQuestionWindow> ());
		GetAbility shop = Scenes.Make ("Jump3", g => {
			GetAbility a = g.AddComponent<GetAbility> ();
			a.price = 60;
			a.powersCanvas = powers;
		}).GetComponent<GetAbility> ();
		// 50 is below the price of 60, so score, abilities and jumpVelocity stay as they were, the
		// shop item stays and no save file is written.
		shop.GetMyAbility ("Jump3");
		Assert.Equal (50, gc.finalScore);
		Assert.Empty (gc.abilitiesList);
		Assert.Equal (16.5f, gc.jumpVelocity);
		Assert.True (shop.gameObject.activeSelf);
		Assert.False (File.Exists (SavePath));
		Assert.True (panel.modalPanelObject.activeSelf);
		Assert.Equal ("Not enough money.", panel.question.text);
		// The panel opens in its one-button form, and OK closes it.
		Assert.True (panel.okButton.gameObject.activeSelf && !panel.yesButton.gameObject.activeSelf && !panel.noButton.gameObject.activeSelf);
		panel.okButton.onClick.Invoke ();
		Assert.False (panel.modalPanelObject.activeSelf);
	}

	[Fact]
	public void AskToBuyYesBuysTheFullGameThroughTheIAPControllerAndClosesThePanel () {
		GameController gc = StartGame ();
		ModalPanel panel = Panel ();
		Scenes.Make ("IAPController", g => g.AddComponent<Purchaser> ());
		ShowQuestionWindow window = Scenes.Make ("PowersCanvas", g => g.AddComponent<ShowQuestionWindow> ()).GetComponent<ShowQuestionWindow> ();
		// AskToBuy opens the two-button form of the panel.
		window.AskToBuy ();
		Assert.Equal ("Buy the full game to open this level?", panel.question.text);
		Assert.True (panel.yesButton.gameObject.activeSelf && panel.noButton.gameObject.activeSelf && !panel.okButton.gameObject.activeSelf);
		// Billing.Store has no paid answer set here, so Yes reaches the Purchaser but the purchase
		// is logged as not paid, wasPurchased stays false and the panel still closes.
		string log = Log (() => panel.yesButton.onClick.Invoke ());
		Assert.Contains ("The purchase of fullgame was not paid.", log);
		Assert.False (gc.wasPurchased);
		Assert.False (panel.modalPanelObject.activeSelf);
	}

	[Fact]
	public void PickupAddsItsAbilityOnTouchRevealsTheUiSavesAndIsHiddenOnLaterLoads () {
		GameController gc = StartGame ();
		// These UI pieces start hidden and the ability button starts off, so each change below
		// comes from the pickup.
		GameObject shown = Obj ("GameButton", false), canvas = Obj ("AbilityCanvas", false), parent = Obj ("ParentCanvas", false);
		Button ability = Btn ("Ability", null);
		ability.interactable = false;
		Image two = Scenes.Make ("Two", g => g.AddComponent<Image> ().color = Color.red).GetComponent<Image> ();
		GameObject pickup = Pickup ("Melt2", 2f, a => {
			a.gameCanvasButton = shown;
			a.abilityButton = ability;
			a.abilityCanvas = canvas;
			a.parentCanvas = parent;
			a.imageOfTwo = two;
		});
		Scenes.Make ("Player", g => {
			g.tag = "Player";
			// The player moves right at 5 per second toward the pickup at x 2; 5 frames are too
			// few to reach it and 20 are enough.
			g.AddComponent<Rigidbody2D> ().velocity = new Vector2 (5f, 0f);
			g.AddComponent<CircleCollider2D> ();
		});
		EngineHost.RunFrames (5);
		Assert.Empty (gc.abilitiesList);
		EngineHost.RunFrames (15);
		Assert.Equal (new[] { "Melt2" }, gc.abilitiesList);
		// The touch adds Melt2 once, shows the game button and both canvases, enables the ability
		// button, turns imageOfTwo white, removes the pickup and saves the ability.
		Assert.True (shown.activeSelf && canvas.activeSelf && parent.activeSelf && ability.interactable);
		Assert.Equal (Color.white, two.color);
		Assert.False (pickup);
		Assert.Contains ("Melt2", Saved ().abilitiesList);

		GameObject owned = null, other = null;
		// Loading scene 1 later hides a pickup whose ability is already owned and leaves the one
		// for Melt3 active.
		EngineHost.SetScene (1, () => {
			owned = Pickup ("Melt2", 0f, a => { });
			other = Pickup ("Melt3", 3f, a => { });
		});
		UnityEngine.SceneManagement.SceneManager.LoadScene (1);
		EngineHost.RunFrames (1);
		Assert.False (owned.activeSelf);
		Assert.True (other.activeSelf);
	}

	[Fact]
	public void UnpaidPurchasesAndRestoreGrantNothingAndAreLogged () {
		GameController gc = StartGame (g => g.finalScore = 5);
		BuyItem buy = Store ();
		// The store has not been told to answer paid, so nothing is granted: wasPurchased and
		// score stay, no file is written, each product is logged as not paid, and restore logs
		// that nothing came back.
		string log = Log (() => {
			buy.BuyMyNonConsumableItem ("fullgame");
			buy.BuyMyConsumableItem ("smallpack");
			buy.BuyMyConsumableItem ("bigpack");
			buy.RestoreMyPurchases ();
		});
		Assert.False (gc.wasPurchased);
		Assert.Equal (5, gc.finalScore);
		Assert.False (File.Exists (SavePath));
		foreach (string product in new[] { "fullgame", "smallpack", "bigpack" })
			Assert.Contains ("The purchase of " + product + " was not paid.", log);
		Assert.Contains ("No purchases were restored.", log);
	}

	[Fact]
	public void PaidPurchasesGrantAndSaveAndRestoreRegrantsTheFullGame () {
		GameController gc = StartGame (g => g.finalScore = 5);
		BuyItem buy = Store ();
		// From here on, the store answers paid.
		Billing.Store.AnswerPaidForTests (true);
		// fullgame sets wasPurchased and smallpack adds 100 (5 to 105), and both are saved.
		buy.BuyMyNonConsumableItem ("fullgame");
		buy.BuyMyConsumableItem ("smallpack");
		Assert.True (gc.wasPurchased);
		Assert.Equal (105, gc.finalScore);
		GameController saved = Saved ();
		Assert.True (saved.wasPurchased);
		Assert.Equal (105, saved.finalScore);
		// After the flag is cleared, restore sets it again but leaves the score at 105, so the
		// consumable is not granted a second time.
		gc.wasPurchased = false;
		buy.RestoreMyPurchases ();
		Assert.True (gc.wasPurchased);
		Assert.Equal (105, gc.finalScore);
	}

	[Fact]
	public void AdButtonWaitsForAReadyAdAndAFinishedAdGivesTenPointsAndRichMan () {
		// The button is hidden at start and for the first 10 frames with no ad ready, still hidden
		// 35 frames after an ad becomes ready, and shown 10 frames after that.
		Advertisement.ready = false;
		GameController gc = StartGame (g => g.finalScore = 95);
		GameObject button = Obj ("AdButton");
		AdManager ads = Scenes.Make ("AdManager", g => g.AddComponent<AdManager> ().adButton = button).GetComponent<AdManager> ();
		Assert.False (button.activeSelf);
		EngineHost.RunFrames (10);
		Advertisement.ready = true;
		EngineHost.RunFrames (35);
		Assert.False (button.activeSelf);
		EngineHost.RunFrames (10);
		Assert.True (button.activeSelf);
		// A finished ad adds 10 (95 to 105), unlocks RichMan and saves the score.
		ads.ShowRewardedAd ();
		Assert.Equal (105, gc.finalScore);
		Assert.Contains ("RichMan", gc.achievementsList);
		Assert.True (gc.achievUnlocked);
		Assert.Equal (105, Saved ().finalScore);
	}

	[Fact]
	public void SkippedFailedOrUnreadyAdChangesNothing () {
		GameController gc = StartGame (g => g.finalScore = 95);
		AdManager ads = Scenes.Make ("AdManager", g => g.AddComponent<AdManager> ().adButton = Obj ("AdButton")).GetComponent<AdManager> ();
		// Skipped, Failed, and Finished with no ad ready each leave score, achievements and the
		// save file unchanged.
		Advertisement.result = ShowResult.Skipped;
		ads.ShowRewardedAd ();
		Advertisement.result = ShowResult.Failed;
		ads.ShowRewardedAd ();
		Advertisement.result = ShowResult.Finished;
		Advertisement.ready = false;
		ads.ShowRewardedAd ();
		Assert.Equal (95, gc.finalScore);
		Assert.Empty (gc.achievementsList);
		Assert.False (File.Exists (SavePath));
	}

	[Fact]
	public void LikeOpensThePageOnceGivesFiftyPointsSavesAndOneHandlerIsKept () {
		GameController gc = StartGame (g => g.finalScore = 10);
		GameObject handler = Scenes.Make ("LikeHandler", g => g.AddComponent<LikeEventHandler> ());
		GoToFacebook like = Scenes.Make ("LikeButton", g => g.AddComponent<GoToFacebook> ()).GetComponent<GoToFacebook> ();
		// The page is not opened at start, only by the call.
		EngineHost.RunFrames (1);
		Assert.True (like);
		Assert.Null (Application.openedURL);
		// LikeUsOnFacebook opens the page, adds 50 (10 to 60), sets wasLikedOnFacebook, removes
		// the like button and saves.
		like.LikeUsOnFacebook ();
		EngineHost.RunFrames (1);
		Assert.NotNull (Application.openedURL);
		Assert.Equal (60, gc.finalScore);
		Assert.True (gc.wasLikedOnFacebook);
		Assert.False (like);
		GameController saved = Saved ();
		Assert.True (saved.wasLikedOnFacebook);
		Assert.Equal (60, saved.finalScore);

		// In a later scene, the new like button is removed because the flag is set. The second
		// handler loses its LikeEventHandler while the first keeps its own, and the score stays
		// 60.
		GameObject again = null, duplicate = null;
		EngineHost.SetScene (1, () => {
			again = Scenes.Make ("LikeButton", g => g.AddComponent<GoToFacebook> ());
			duplicate = Scenes.Make ("LikeHandler", g => g.AddComponent<LikeEventHandler> ());
		});
		UnityEngine.SceneManagement.SceneManager.LoadScene (1);
		EngineHost.RunFrames (2);
		Assert.False (again);
		Assert.NotNull (handler.GetComponent<LikeEventHandler> ());
		Assert.True (duplicate);
		Assert.Null (duplicate.GetComponent<LikeEventHandler> ());
		Assert.Equal (60, gc.finalScore);
	}

	[Fact]
	public void ModalPanelFormsRunTheirEventsAndCloseAsWritten () {
		ModalPanel panel = Panel ();
		var ran = new List<string> ();
		// The second Choice replaces the first one's handlers, so only "yes" and "no" run; Yes
		// leaves the panel open and only No closes it.
		panel.Choice ("First?", () => ran.Add ("old no"), () => ran.Add ("old yes"));
		panel.Choice ("Sure?", () => ran.Add ("no"), () => ran.Add ("yes"));
		Assert.True (panel.modalPanelObject.activeSelf && panel.yesButton.gameObject.activeSelf && panel.noButton.gameObject.activeSelf && !panel.okButton.gameObject.activeSelf);
		Assert.Equal ("Sure?", panel.question.text);
		panel.yesButton.onClick.Invoke ();
		Assert.True (panel.modalPanelObject.activeSelf);
		panel.noButton.onClick.Invoke ();
		Assert.False (panel.modalPanelObject.activeSelf);
		Assert.Equal (new[] { "yes", "no" }, ran);

		// The one-handler Choice shows only OK, which runs the handler and closes the panel.
		panel.Choice ("Done.", () => ran.Add ("ok"));
		Assert.True (panel.modalPanelObject.activeSelf && panel.okButton.gameObject.activeSelf && !panel.yesButton.gameObject.activeSelf && !panel.noButton.gameObject.activeSelf);
		panel.okButton.onClick.Invoke ();
		Assert.False (panel.modalPanelObject.activeSelf);
		Assert.Equal ("ok", ran[2]);

		// Show sets the text with no buttons, and it hides the yes and no buttons left by an
		// earlier Choice.
		panel.Show ("Wait.");
		Assert.Equal ("Wait.", panel.question.text);
		Assert.True (panel.modalPanelObject.activeSelf && !panel.yesButton.gameObject.activeSelf && !panel.noButton.gameObject.activeSelf && !panel.okButton.gameObject.activeSelf);
		panel.Choice ("Sure?", () => { }, () => { });
		panel.Show ("Wait.");
		Assert.True (!panel.yesButton.gameObject.activeSelf && !panel.noButton.gameObject.activeSelf);
	}

	[Fact]
	public void NativePopupsReportTheirResultThenAreDestroyed () {
		var results = new List<MNDialogResult> ();
		MNWP8Dialog ok = MNWP8Dialog.Create ("Title", "Message"), cancel = MNWP8Dialog.Create ("T2", "M2");
		MNWP8Message message = MNWP8Message.Create ("Note", "Text");
		Assert.True (ok.title == "Title" && ok.message == "Message" && message.title == "Note" && message.message == "Text");
		// OK reports YES, cancel reports NO, and the message's callback reports YES.
		foreach (MNPopup popup in new MNPopup[] { ok, cancel, message })
			popup.OnComplete = r => results.Add (r);
		ok.OnOkDel ();
		cancel.OnCancelDel ();
		message.onPopUpCallBack ();
		// The popups outlive their callbacks and are destroyed after one frame.
		Assert.True (ok && cancel && message);
		EngineHost.RunFrames (1);
		Assert.Equal (new[] { MNDialogResult.YES, MNDialogResult.NO, MNDialogResult.YES }, results);
		Assert.False (ok.gameObject || cancel.gameObject || message.gameObject);
	}

	/// <summary>
	/// Returns a plain object, hidden when on is false.
	/// </summary>
	static GameObject Obj (string name, bool on = true) {
		GameObject go = new GameObject (name);
		go.SetActive (on);
		return go;
	}

	/// <summary>
	/// Puts a Button on a new object, parented under parent when one is given.
	/// </summary>
	static Button Btn (string name, GameObject parent) =>
		Scenes.Make (name, g => g.AddComponent<Button> (), parent?.transform).GetComponent<Button> ();

	/// <summary>
	/// Each lock starts at alpha 0.2, so a later alpha of 1 or 0.5 shows that ButtonLock set it; a
	/// Button is added only when button is true, which covers both locked buttons and locked
	/// images.
	/// </summary>
	static GameObject Lock (string power, bool button, bool interactable) => Scenes.Make (power, g => {
		g.AddComponent<Image> ().color = new Color (1f, 1f, 1f, 0.2f);
		if (button)
			g.AddComponent<Button> ().interactable = interactable;
		g.AddComponent<ButtonLock> ().powerName = power;
	});

	/// <summary>
	/// A trigger at (x, 0) whose AddAbility is named after the object; inspector fills the fields a
	/// scene would set.
	/// </summary>
	static GameObject Pickup (string name, float x, Action<AddAbility> inspector) => Scenes.Make (name, g => {
		g.transform.position = new Vector3 (x, 0f, 0f);
		g.AddComponent<CircleCollider2D> ().isTrigger = true;
		AddAbility a = g.AddComponent<AddAbility> ();
		a.abilityName = name;
		inspector (a);
	});

	/// <summary>
	/// A Purchaser is made first, then the BuyItem whose purchase methods the tests call.
	/// </summary>
	static BuyItem Store () {
		Scenes.Make ("IAPController", g => g.AddComponent<Purchaser> ());
		return Scenes.Make ("BuyButton", g => g.AddComponent<BuyItem> ()).GetComponent<BuyItem> ();
	}

	/// <summary>What the save file holds, as a second GameController loads it (it then removes itself).</summary>
	static GameController Saved () => Scenes.Make ("Saved", g => g.AddComponent<GameController> ()).GetComponent<GameController> ();

	/// <summary>
	/// Console.Out is restored in finally, so a throwing action does not leave later output going
	/// into this buffer.
	/// </summary>
	static string Log (Action act) {
		TextWriter old = Console.Out;
		var log = new StringWriter ();
		Console.SetOut (log);
		try {
			act ();
		} finally {
			Console.SetOut (old);
		}
		return log.ToString ();
	}
}
