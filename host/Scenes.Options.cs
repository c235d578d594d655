// The option popup's toggles call its handlers when clicked, as they are wired in the scene.
public static partial class Scenes
{
	static partial void OptionPopups(PWorldMapUIManager ui)
	{
		PUIPopupAppOption option = ui.uiPopupAppOption;
		option.toggleMusic.onChange.Add(new EventDelegate(option, "OnMusicToggle"));
		option.toggleSound.onChange.Add(new EventDelegate(option, "OnSoundToggle"));
		option.togglePush.onChange.Add(new EventDelegate(option, "OnPushToggle"));
	}
}
