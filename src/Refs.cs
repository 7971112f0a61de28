/*
 * Holds scene references assigned in the inspector and exposes them through the static obj. The
 * references cover the canvas, virtual joysticks and buttons, help panels, settings widgets,
 * labels of control bindings per device, debug text and game screens. Awake fills obj, so other
 * scripts such as VirtualJoystick reach these objects through Refs.obj instead of searching the
 * scene. Anything read through obj is only available after this Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;

public class Refs : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if a scene holds more than one Refs, the last one to awaken replaces it.
    /// </summary>
    public static Refs obj;

    [Header("Canvas")]
    public Canvas Canvas;

    [Header("Virtual Joysticks")]
    public VirtualJoystick VirtualJoystickLeft;
    public VirtualJoystick VirtualJoystickRight;

    [Header("Virtual Button")]
    public VirtualButton VirtualButtonPrimary;
    public VirtualButton VirtualButtonSecondary;
    public VirtualButton VirtualButtonTertiary;
    public VirtualButton VirtualButtonQuaternary;
    public VirtualButton VirtualButtonAction1;
    public VirtualButton VirtualButtonAction2;
    public VirtualButton VirtualButtonAction3;
    public VirtualButton VirtualButtonAction4;
    public VirtualButton VirtualButtonTriggerLeft;
    public VirtualButton VirtualButtonTriggerRight;
    public VirtualButton VirtualButtonShoulderLeft;
    public VirtualButton VirtualButtonShoulderRight;

    [Header("Help Panel")]
    public GameObject InstructionsScreen;
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI InstructionsText;
    public TextMeshProUGUI CreditsText;
    public TextMeshProUGUI FullCreditsText;
    /// <summary>
    /// RectTransform of the full credits, kept apart from its text so its placement can be changed.
    /// </summary>
    public RectTransform FullCreditsRT;
    public GameObject HelpInstructionsPanel;
    public GameObject HelpCreditsPanel;
    public GameObject HelpSettingsPanel;
    public GameObject HelpControlsPanel;
    public Button HelpInstructionsButton;
    public Button HelpCreditsButton;
    public Button HelpSettingsButton;
    public Button HelpControlsButton;

    [Header("Settings")]
    public Slider VolumeSlider;
    public Toggle TouchInputToggle;

    [Header("Control Bindings - Mouse")]
    public ControlIndicator MouseLeft;
    public ControlIndicator MouseRight;
    public ControlIndicator MouseMiddle;
    public ControlIndicator Mouse4;
    public ControlIndicator MouseHorizontal;
    public ControlIndicator MouseVertical;

    [Header("Control Bindings - Gamepad")]
    public ControlIndicator GamepadA;
    public ControlIndicator GamepadB;
    public ControlIndicator GamepadX;
    public ControlIndicator GamepadY;
    public ControlIndicator GamepadTriggerLeft;
    public ControlIndicator GamepadTriggerRight;
    public ControlIndicator GamepadShoulderLeft;
    public ControlIndicator GamepadShoulderRight;
    public ControlIndicator GamepadDPadUp;
    public ControlIndicator GamepadDPadDown;
    public ControlIndicator GamepadDPadLeft;
    public ControlIndicator GamepadDPadRight;
    public ControlIndicator GamepadJoystickLeftHorizontal;
    public ControlIndicator GamepadJoystickLeftVertical;
    public ControlIndicator GamepadJoystickRightHorizontal;
    public ControlIndicator GamepadJoystickRightVertical;

    [Header("Control Bindings - Keyboard")]
    public ControlIndicator KeyboardHorizontal;
    public ControlIndicator KeyboardVertical;
    public ControlIndicator KeyboardCtrl;
    public ControlIndicator KeyboardAlt;
    public ControlIndicator KeyboardShift;
    public ControlIndicator KeyboardSpace;
    public ControlIndicator KeyboardEnter;
    public ControlIndicator KeyboardEsc;

    /// <summary>
    /// Keyboard keys shown on the bindings panel in addition to the movement and modifier keys
    /// above.
    /// </summary>
    public ControlIndicator KeyboardNumber1;
    public ControlIndicator KeyboardNumber2;
    public ControlIndicator KeyboardNumber3;
    public ControlIndicator KeyboardNumber4;
    public ControlIndicator KeyboardQ;
    public ControlIndicator KeyboardE;
    public ControlIndicator KeyboardF;
    public ControlIndicator KeyboardG;

    [Header("Control Bindings - Phone")]
    public ControlIndicator PhoneHorizontal;
    public ControlIndicator PhoneVertical;
    public ControlIndicator PhoneMouseHorizontal;
    public ControlIndicator PhoneMouseVertical;
    public ControlIndicator PhonePrimary;
    public ControlIndicator PhoneSecondary;
    public ControlIndicator PhoneTertiary;
    public ControlIndicator PhoneQuarternary;

    /// <summary>
    /// Labels for the on-screen buttons of the phone layout, matching the VirtualButton fields
    /// above.
    /// </summary>
    public ControlIndicator PhoneButton1;
    public ControlIndicator PhoneButton2;
    public ControlIndicator PhoneButton3;
    public ControlIndicator PhoneButton4;
    public ControlIndicator PhoneTriggerLeft;
    public ControlIndicator PhoneTriggerRight;
    public ControlIndicator PhoneShoulderLeft;
    public ControlIndicator PhoneShoulderRight;

    [Header("Debug")]
    public TextMeshProUGUI DebugText1;
    public TextMeshProUGUI DebugText2;

    [Header("UI Screens")]
    public GameStartFadeOut GameStartFader;
    public GameObject GameButtons;
    public AudioSource MusicAudio;

    /// <summary>
    /// Screens and the score display that are shown or hidden during play.
    /// </summary>
    public GameObject GameOverScreen;
    public GameObject ScoreDisplay;
    public GameObject PauseScreen;
    public TextMeshProUGUI GameOverHeader;

    /// <summary>
    /// Unity runs Awake before Start, so Start methods in scripts of the loaded scene can read
    /// Refs.obj.
    /// </summary>
    private void Awake()
    {
        obj = this;
    }
}
