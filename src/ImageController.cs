using UnityEngine;
using UnityEngine.UI;

public class ImageController : MonoBehaviour {
    //start button
    public Image StartButton;
    //more
    public Image More;
    //sound button
    public Image Sound;
    //language button
    public Image Language;
    // start button image
    public Sprite[] start_sprite;
    // more button image
    public Sprite[] more_sprite;
    // sound button image
    public Sprite[] sound_sprite_active;
    // sound button iamge
    public Sprite[] sound_sprite_inactive;
    // language button iamge
    public Sprite[] language_sprite_active;

    // experience cat bars
    public Image[] progressBars;

    //sets the right language on work and shop screens
    public void setShopTab(int i) {
    }
    public void setWorkTab(int i) {
    }
    public Sprite getSoundOn() {
        int lang = (TextController.Ru) ? 0 : 1;
        return sound_sprite_active[lang];
    }
    public Sprite getSoundOff() {
        int lang = (TextController.Ru) ? 0 : 1;
        return sound_sprite_inactive[lang];
    }
    public void TranslateButtons() {
        TextController.Ru = !TextController.Ru;
        int lang = (TextController.Ru) ? 0 : 1;
        StartButton.sprite = start_sprite[lang];
        More.sprite = more_sprite[lang];
        Sound.sprite = GameValues.SoundOn ? sound_sprite_active[lang] : sound_sprite_inactive[lang];
        Language.sprite = language_sprite_active[lang];
    }

    void Start() {
        // TranslateButtons switches the language, so switching first keeps the current one.
        TextController.Ru = !TextController.Ru;
        TranslateButtons();
    }

    void Update() {

    }
}
