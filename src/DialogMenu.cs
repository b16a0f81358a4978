/*
 * Plays scripted dialog from a text script through one scene-wide instance. StartDialog loads the
 * script from StreamingAssets, or takes the passed string as the script itself for event dialogs.
 * It then parses the <styles> block into per-speaker DialogStyle entries and slices out the lines
 * between "=== Entry ===" and the next "=== End ===". PlaySequence reads the line at curEventIndex
 * and acts on its marker: a game command, an end signal, a two-choice prompt, a jump to another
 * section, a wait on player actions, a condition, an item gain or loss, narration or a speaker
 * line. Lines that need no input bump curEventIndex and call PlaySequence again at once. Other
 * lines stop until a response button, a coroutine or a PlayerActionTracker callback advances the
 * index; branches move one line for a true or first outcome and two lines for a false or second
 * one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

using UnityEngine.SceneManagement;

/// <summary>
/// Singleton MonoBehaviour: Awake keeps the first instance that wakes and destroys the GameObject
/// of any later one, so Instance points at that first DialogMenu.
/// </summary>
public class DialogMenu : MonoBehaviour {

  public delegate void DelDialogMenu(DialogMenuEvent dialogEvent);
  /// <summary>
  /// Raised with Show when a dialog starts or a !=LockScrollers command runs, and with Hide on
  /// EndDialog, CancelDialog or !=UnlockScrollers; the scroller commands do not change dialogState.
  /// </summary>
  public static event DelDialogMenu OnDialogMenuEvent;

  public delegate void PlayerActionEvent();
  /// <summary>
  /// Raised by NextResponse while the newest bubble is still rendering, and by FirstResponse and
  /// SecondResponse just before they advance.
  /// </summary>
  public static event PlayerActionEvent OnPlayerAction;

  // References
  private static DialogMenu _instance;
  public static DialogMenu Instance { get { return _instance; } }

  /// <summary>
  /// StartDialog resets this to false and !=EnableTutorialSkip sets it; it is passed to every
  /// DialogRenderer.Render call.
  /// </summary>
  private bool isTutorial = false;
  /// <summary>
  /// SetupSpotlight sets this, and every SetInteractionMode call passes it so the mask modes pick
  /// the combat or the normal mask panel; StartDialog does not reset it, so it carries over into
  /// later dialogs.
  /// </summary>
  private bool useCombatSpotlight = false;

  public DialogTriggerManager dialogTriggerManager;

  // Priorities
  public DialogState dialogState = DialogState.Inactive;
  public DialogLayout dialogLayout = DialogLayout.Threaded;
  public DialogInteractionMode interactionMode = DialogInteractionMode.Dimmed;

  // Sources
  public GameObject dialogRendererPrefab;
  public GameObject statementRendererPrefab;
  public GameObject noticeRendererPrefab;
  public Transform contentPanel;
  /// <summary>
  /// Keyed by the text after "style:" in each style line; speaker lines look their header up here,
  /// so a header without a matching style makes the indexer throw KeyNotFoundException.
  /// </summary>
  public Dictionary<string, DialogStyle> dialogStyles = new Dictionary<string, DialogStyle>();
  /// <summary>
  /// Every renderer placed by LayoutDialogInstance lands here; NextResponse inspects the last
  /// entry, and DeleteAllLoadedDialogs destroys them all.
  /// </summary>
  private List<GameObject> loadedDialogRenderers = new List<GameObject>();
  private const string rootPath = "DialogData/";

  // Sequences
  public int curEventIndex = 0;
  /// <summary>
  /// Renderers are instantiated under this transform, then LayoutDialogInstance moves them into the
  /// group for the current layout.
  /// </summary>
  public Transform tempDialogParent;

  // Effects
  [Header("Effects")]
  public Image fadeImage;
  public Transform shakeRoot;
  private Coroutine shakeRoutine;
  private Coroutine delayRoutine;
  private Coroutine fadeInRoutine;
  private Coroutine fadeOutRoutine;

  // Layout
  [Header("Layout")]
  public GameObject threaded;
  public GameObject top;
  public GameObject mid;
  public GameObject bottom;

  public Transform threadedDialogGroup;
  public Transform topDialogGroup;
  public Transform midDialogGroup;
  public Transform bottomDialogGroup;

  // Interactions
  [Header("Interaction")]
  public GameObject singleOption;
  public GameObject doubleOption;

  public Text firstResponseLabel;
  public Text secondResponseLabel;

  public GameObject optionsPanel;
  public GameObject dimmedInteractionPanel;
  public GameObject clearInteractionPanel;

  /// <summary>
  /// True only while DelayRoutine is waiting; the three response methods ignore input while it is
  /// set.
  /// </summary>
  [SerializeField] private bool isDelaying = false;

  [Header("Mask")]
  public GameObject maskPanel;
  public RectTransform spotlightMask;
  public GameObject combatMaskPanel;
  public RectTransform combatSpotlightMask;
  public GameObject maskTag;

  [Header("Tutorial Skip Handler")]
  public UnityEngine.Object chloeDialog;
  public UnityEngine.Object sparkyDialog;
  /// <summary>
  /// Set by a ?~ line and cleared by CheckPlayerAction once one of them is reported.
  /// </summary>
  private PlayerAction playerAction1;
  private PlayerAction playerAction2;

  [SerializeField]
  private SpriteAtlas dialogAtlas;

  /// <summary>
  /// A duplicate only loses its GameObject here; the rest of its Awake still runs, but Instance
  /// keeps pointing at the first one.
  /// </summary>
  void Awake () {
    if (_instance == null) _instance = this;
    if (_instance != this) Destroy(gameObject);
  }

  void Start () {
    // Test hook: with testOnStart set, the text of testDialog is played as an event dialog one
    // second after Start.
    if (testOnStart) {
      Invoke("TestStart", 1f);
    }
  }

  [ContextMenu("Test Start")]
  void TestStart () {
    StartDialog (testDialog.text, dialogLayout, interactionMode, true);
  }

  /// <summary>
  /// When _isEventDialog is true, _fileName holds the script text itself rather than a file name,
  /// and EndDialog skips the end trigger. The nullable flag must not be null, because the cast on
  /// the next line throws InvalidOperationException on null.
  /// </summary>
  public void StartDialog (string _fileName, DialogLayout _dialogLayout, DialogInteractionMode _interactionMode, bool? _isEventDialog = false) {
    curDialogFileName = _fileName;
    bool externalDialog = false;

    isEventDialog = (bool) _isEventDialog;
    if (isEventDialog) externalDialog = true;

    if (OnDialogMenuEvent != null) {
      OnDialogMenuEvent.Invoke(DialogMenuEvent.Show);
    }
    dialogState = DialogState.Active;

    MenuEventManager.Instance.ShowMenu("DialogMenu");
    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewDialog);

    // Component Configuration
    SetLayout(_dialogLayout);
    SetInteractionMode(_interactionMode, useCombatSpotlight);

    // Dialog initialization
    if (!externalDialog) LoadTextFromFile(_fileName);
    else data = _fileName;

    isTutorial = false;

    LoadDialogStyles();
    // Clears bubbles left by an earlier dialog; for non-threaded layouts SetLayout does not clear
    // them itself.
    DeleteAllLoadedDialogs();
    // Loads the "Entry" section and resets curEventIndex to 0.
    GetSequence("Entry");

    // Start playing the dialog
    Invoke("PlaySequence", 0.1f);
  }

  /// <summary>
  /// Same teardown as EndDialog but without the end-dialog trigger, so it is used by the
  /// !~CancelDialog signal.
  /// </summary>
  public void CancelDialog() {
    if (OnDialogMenuEvent != null) {
      OnDialogMenuEvent.Invoke(DialogMenuEvent.Hide);
    }

    dialogState = DialogState.Inactive;
    Debug.Log ("Cancelled Dialog");
    SetInteractionMode (DialogInteractionMode.Free, useCombatSpotlight);
    DeleteAllLoadedDialogs ();
    MenuEventManager.Instance.HideMenu("DialogMenu");
  }

  /// <summary>
  /// Free mode turns the options panel back on; only non-event dialogs fire
  /// dialogTriggerManager.InitEndDialogTrigger.
  /// </summary>
  public void EndDialog () {
    if (OnDialogMenuEvent != null) {
      OnDialogMenuEvent.Invoke(DialogMenuEvent.Hide);
    }

    dialogState = DialogState.Inactive;
    Debug.Log ("End Dialog");
    SetInteractionMode (DialogInteractionMode.Free, useCombatSpotlight);
    DeleteAllLoadedDialogs ();
    if (!isEventDialog) dialogTriggerManager.InitEndDialogTrigger();

    MenuEventManager.Instance.HideMenu("DialogMenu");
  }

  /// <summary>
  /// Skips the tutorial, then acts on the active scene. In "Menu", a current dialog matching
  /// chloeDialog or sparkyDialog unlocks the owned common and rare entities, rewrites the first
  /// three party0 slots and starts the transition to a chapter 0 level. In "Game", combat resumes.
  /// EndDialog runs in every case, after any level transition has begun.
  /// </summary>
  public void EndTutorial () {
    TutorialManager.SkipTutorial();

    switch (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name) {
      case "Menu":
        if (curDialogFileName == chloeDialog.name) {
          CharacterDataManager.Instance.UnlockCommonRareEntitiesInPossession();
          
          // Only slots 0 to 2 of the active party are overwritten before SaveNewParty stores the
          // edited PartyData.
          PartyData data = PartyDataManager.Instance.GetActivePartyData();
          data.party0[0] = "Chloe";
          data.party0[1] = "Buddy";
          data.party0[2] = "EMPTYSLOT2";
          PartyDataManager.Instance.SaveNewParty(data);

          LoadLevel("LevelData/Chapter 0/C0L1");

        } else if (curDialogFileName == sparkyDialog.name) {
          CharacterDataManager.Instance.UnlockCommonRareEntitiesInPossession();
          
          PartyData data = PartyDataManager.Instance.GetActivePartyData();
          data.party0[0] = "Chloe";
          data.party0[1] = "Buddy";
          data.party0[2] = "Sparky";
          PartyDataManager.Instance.SaveNewParty(data);
          
          LoadLevel("LevelData/Chapter 0/C0L2");
        }
        break;

      case "Game":
        CombatManager.Instance.ResumeCombat();
        break;

      default: break;
    }

    EndDialog();
  }

  /// <summary>
  /// If TutorialManager.ShowTutorial() is true, playback moves to the next line; otherwise the
  /// whole tutorial ends through EndTutorial instead of advancing.
  /// </summary>
  private void RelayTutorialManager () {
    if (TutorialManager.ShowTutorial()) {
      curEventIndex ++;
      PlaySequence();
    } else {
      EndTutorial();
    }
  }

  /// <summary>
  /// Advances the tutorial step, then the script, so the next line runs in the same call.
  /// </summary>
  private void AdvanceTutorialManager () {
    TutorialManager.AdvanceTutorial();

    curEventIndex ++;
    PlaySequence();
  }

  private void EndTutorialManager () {
    TutorialManager.CompleteTutorial();

    curEventIndex ++;
    PlaySequence();
  }

  /// <summary>
  /// Replaces the list after destroying its entries, so indexes into the old list are never reused;
  /// Unity destroys the objects at the end of the frame.
  /// </summary>
  private void DeleteAllLoadedDialogs () {
    for (int i = 0; i < loadedDialogRenderers.Count; i ++) {
      Destroy(loadedDialogRenderers[i]);
    }
    loadedDialogRenderers = new List<GameObject>();
  }

  /// <summary>
  /// Builds rootPath + name + "/" + language + "/" + name, for example
  /// "DialogData/Intro/English/Intro", under streamingAssetsPath. Android uses WWW because those
  /// assets sit inside the package, and the empty loop polls until the read finishes, blocking the
  /// frame. Other platforms read the file directly.
  /// </summary>
  private void LoadTextFromFile (string _fileName) {
    string dataPath = string.Format("{2}{0}/{1}/{0}", _fileName, languagePath, rootPath);
    string path = System.IO.Path.Combine(Application.streamingAssetsPath, dataPath);

    if(Application.platform == RuntimePlatform.Android) {
      WWW reader = new WWW(path);
      while(!reader.isDone){}
      data = reader.text;

    } else {
      data = System.IO.File.ReadAllText(path);
    }

    Debug.Log (string.Format ("Loading {0}. Result: {1}", path, System.IO.File.Exists(path)));
  }

  /// <summary>
  /// Maps GameManager.language 0 to 8 to a language folder name; any other value falls back to
  /// "English".
  /// </summary>
  private string languagePath {
    get {
      string result = "English";
      
      switch (GameManager.language) {
        case 0: result = "English"; break;
        case 1: result = "Japanese"; break;
        case 2: result = "Chinese"; break;
        case 3: result = "Korean"; break;
        case 4: result = "Italian"; break;
        case 5: result = "Portuguese"; break;
        case 6: result = "Spanish"; break;
        case 7: result = "French"; break;
        case 8: result = "German"; break;
        default: result = "English"; break;
      }

      return result;
    }
  }

  /// <summary>
  /// Slices the text between "&lt;styles&gt;" and "&lt;/styles&gt;". The +9 skips the 8-character
  /// tag plus its line break, and the -1 drops the line break before the closing tag, both shifted
  /// by windowsOffset. For "&lt;styles&gt;\nA\nB\n&lt;/styles&gt;" the start is 9, the end 13 and
  /// the length 3, giving "A\nB", so each style line becomes one entry.
  /// </summary>
  private void LoadDialogStyles () {
    int styleStartIndex = data.IndexOf("<styles>") + 9 + windowsOffset;
    int styleEndIndex = data.IndexOf("</styles>");

    string styleString = data.Substring(styleStartIndex, styleEndIndex - styleStartIndex - 1);
    // One style per line, each made of comma-separated "name:value" parts whose first part carries
    // "style:<key>".
    string[] styles = styleString.Split(new char[] {'\n'});

    foreach (string s in styles) {
      Debug.Log (s);
    }
    // Styles are rebuilt on every StartDialog, so styles from a previous dialog never leak into
    // the next one.
    dialogStyles = new Dictionary<string, DialogStyle>();

    for (int i = 0; i < styles.Length; i ++) {
      string[] attributes = styles[i].Split(new char[] {','});

      string key = attributes[0].Substring(attributes[0].IndexOf("style:") + 6);
      DialogStyle value;

      value = new DialogStyle();
      value.textEffect = TextEffect.Normal;
      value.bubbleEffect = BubbleEffect.Normal;

      // The parts are tested in the order below and the first key found wins; each value runs to
      // the end of its part, so extra trailing characters make it miss the switch cases.
      for (int j = 0; j < attributes.Length; j ++) {
        if (attributes[j].Contains("speaker:")) {
          value.speakerName = attributes[j].Substring(attributes[j].IndexOf("speaker:") + 8);

        } else if (attributes[j].Contains("tagColor:")) {
          
          // Only the listed spellings match; any other value leaves tagColor at its default, since
          // this switch has no default case.
          switch (attributes[j].Substring(attributes[j].IndexOf("tagColor:") + 9)) {
            case "BLACK" : value.tagColor = ColorType.None; break;
            case "Black" : value.tagColor = ColorType.None; break;
            case "black" : value.tagColor = ColorType.None; break;

            case "RED" : value.tagColor = ColorType.Red; break;
            case "Red" : value.tagColor = ColorType.Red; break;
            case "red" : value.tagColor = ColorType.Red; break;

            case "GREEN" : value.tagColor = ColorType.Green; break;
            case "Green" : value.tagColor = ColorType.Green; break;
            case "green" : value.tagColor = ColorType.Green; break;

            case "BLUE" : value.tagColor = ColorType.Blue; break;
            case "Blue" : value.tagColor = ColorType.Blue; break;
            case "blue" : value.tagColor = ColorType.Blue; break;

            case "YELLOW" : value.tagColor = ColorType.Yellow; break;
            case "Yellow" : value.tagColor = ColorType.Yellow; break;
            case "yellow" : value.tagColor = ColorType.Yellow; break;

            case "PURPLE" : value.tagColor = ColorType.Purple; break;
            case "Purple" : value.tagColor = ColorType.Purple; break;
            case "purple" : value.tagColor = ColorType.Purple; break;
          }
        
        } else if (attributes[j].Contains("portrait:")) {
          string spriteName = attributes[j].Substring(attributes[j].IndexOf("portrait:") + 9);
          value.portrait = dialogPortraits.GetSprite(spriteName);

        } else if (attributes[j].Contains("textColor:")) {
          // Unlike tagColor, an unknown textColor falls back to black.
          switch (attributes[j].Substring(attributes[j].IndexOf("textColor:") + 10)) {
            case "BLACK" : value.textColor = Color.black; break;
            case "Black" : value.textColor = Color.black; break;
            case "black" : value.textColor = Color.black; break;

            case "RED" : value.textColor = Color.red; break;
            case "Red" : value.textColor = Color.red; break;
            case "red" : value.textColor = Color.red; break;

            case "GREEN" : value.textColor = Color.green; break;
            case "Green" : value.textColor = Color.green; break;
            case "green" : value.textColor = Color.green; break;

            case "BLUE" : value.textColor = Color.blue; break;
            case "Blue" : value.textColor = Color.blue; break;
            case "blue" : value.textColor = Color.blue; break;

            default : value.textColor = Color.black; break;
          }

        } else if (attributes[j].Contains("textSize:")) {
          // int.Parse throws on a value that is not a whole number, which aborts loading the
          // styles.
          value.textSize = int.Parse(attributes[j].Substring(attributes[j].IndexOf("textSize:") + 9));

        } else if (attributes[j].Contains("textEffect:")) {
          switch (attributes[j].Substring(attributes[j].IndexOf("textEffect:") + 11)) {
            case "Normal": value.textEffect = TextEffect.Normal; break;
            case "Wobbly": value.textEffect = TextEffect.Wobbly; break;
            default: value.textEffect = TextEffect.Normal; break;
          }

        } else if (attributes[j].Contains("bubbleEffect:")) {
          switch (attributes[j].Substring(attributes[j].IndexOf("bubbleEffect:") + 13)) {
            case "Normal": value.bubbleEffect = BubbleEffect.Normal; break;
            case "Wobbly": value.bubbleEffect = BubbleEffect.Wobbly; break;
            case "Chromatic": value.bubbleEffect = BubbleEffect.Chromatic; break;
            default: value.bubbleEffect = BubbleEffect.Normal; break;
          }
        
        } else if (attributes[j].Contains("orientation:")) {
          string orientationText = attributes[j].Substring(attributes[j].IndexOf("orientation:") + 12);
          // The orientation value is cut at ';', so this part must end with ';'; IndexOf returns
          // -1 otherwise, and Substring then throws.
          orientationText = orientationText.Substring(0, orientationText.IndexOf(';'));

          switch (orientationText) {
            case "Left": value.dialogOrientation = DialogOrientation.Left; break;
            case "LEFT": value.dialogOrientation = DialogOrientation.Left; break;
            case "left": value.dialogOrientation = DialogOrientation.Left; break;
            
            case "Right": value.dialogOrientation = DialogOrientation.Right; break;
            case "RIGHT": value.dialogOrientation = DialogOrientation.Right; break;
            case "right": value.dialogOrientation = DialogOrientation.Right; break;
            
            default: value.dialogOrientation = DialogOrientation.Left; break;
          }
        }
      }

      // Add throws ArgumentException if two style lines share a key.
      dialogStyles.Add(key, value);
    }
  }

  /// <summary>
  /// Hides all four layout containers and shows only the requested one. Threaded also forces Panel
  /// mode and clears the thread; the other layouts clear old bubbles one at a time in
  /// LayoutDialogInstance instead.
  /// </summary>
  private void SetLayout (DialogLayout layout) {
    dialogLayout = layout;

    threaded.SetActive(false);
    top.SetActive(false);
    mid.SetActive(false);
    bottom.SetActive(false);

    if (dialogLayout == DialogLayout.Threaded) {
      threaded.SetActive(true);
      interactionMode = DialogInteractionMode.Panel;
    } else if (dialogLayout == DialogLayout.Top) top.SetActive(true);
    else if (dialogLayout == DialogLayout.Mid) mid.SetActive(true);
    else if (dialogLayout == DialogLayout.Bottom) bottom.SetActive(true);

    if (dialogLayout == DialogLayout.Threaded) DeleteAllLoadedDialogs();
  }

  /// <summary>
  /// Turns off all five panels, then turns on the ones for the mode. Panel mode enables none of
  /// them. Both mask modes show either the combat or the normal mask depending on
  /// isCombatSpotlight, and MaskScreen also shows the clear interaction panel.
  /// </summary>
  private void SetInteractionMode (DialogInteractionMode mode, bool isCombatSpotlight) {
    interactionMode = mode;

    optionsPanel.SetActive(false);
    clearInteractionPanel.SetActive(false);
    dimmedInteractionPanel.SetActive(false);
    maskPanel.SetActive(false);
    combatMaskPanel.SetActive(false);

    if (interactionMode == DialogInteractionMode.Free) optionsPanel.SetActive(true);
    else if (interactionMode == DialogInteractionMode.Clear) clearInteractionPanel.SetActive(true);
    else if (interactionMode == DialogInteractionMode.Dimmed) dimmedInteractionPanel.SetActive(true);
    else if (interactionMode == DialogInteractionMode.MaskSpot) {
      combatMaskPanel.SetActive(isCombatSpotlight);
      maskPanel.SetActive(!isCombatSpotlight);
      Debug.Log (string.Format("Spotlight Type: {0} Spot", isCombatSpotlight));
    }
    else if (interactionMode == DialogInteractionMode.MaskScreen) {
      combatMaskPanel.SetActive(isCombatSpotlight);
      maskPanel.SetActive(!isCombatSpotlight);
      Debug.Log (string.Format("Spotlight Type: {0} Screen", isCombatSpotlight));
      clearInteractionPanel.SetActive(true);
    }
  }

  /// <summary>
  /// Marker of the section currently loaded, in the form "=== Name ===".
  /// </summary>
  string header;
  /// <summary>
  /// Lines of the current section; PlaySequence reads them through curEventIndex.
  /// </summary>
  string[] sequenceLines;
  /// <summary>
  /// Takes the text after the first "=== Name ===" and ends it before the first "=== End ===" that
  /// follows. For "=== Entry ===\nhi\n=== End ===" the remainder is "hi\n=== End ===", the end
  /// index is 3 and the length 2, giving "hi". A section without an End line makes IndexOf return
  /// -1 and Substring throw.
  /// </summary>
  private void GetSequence (string _header) {
    curEventIndex = 0;
    header = string.Format("=== {0} ===", _header);

    string valText = data.Substring(data.IndexOf(header) + header.Length + 1 + windowsOffset);
    valText = valText.Substring(0, valText.IndexOf("=== End ===") - 1 - windowsOffset);

    sequenceLines = valText.Split(new char[] {'\n'});
  }

  /// <summary>
  /// Each line is classified by the first test below that it passes, and most tests use Contains
  /// anywhere in the line, so a spoken line whose text contains a marker such as "-&gt;" is handled
  /// as that marker. Lines must be non-empty, and a section must stop on a signal, choice, wait or
  /// jump before running past its last line, because nothing here checks the index against the
  /// array length.
  /// </summary>
  private void PlaySequence () {
    if (sequenceLines[curEventIndex].Contains("!=")) {
      // The command name is everything before the first '(', so every command needs parentheses
      // even when it has no argument; the argument is the text between that '(' and the last ')'.
      string token = sequenceLines[curEventIndex].Substring(0, sequenceLines[curEventIndex].IndexOf('('));
      Debug.Log("Command " + token);

      switch (token) {
        // Delay and the two fades hide the option buttons and leave advancing to their coroutine,
        // and a running routine of the same kind is stopped first.
        case "!=Delay":
          HideAllOptions();
          string seconds = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          seconds = seconds.Substring(0, seconds.LastIndexOf(")"));

          if (delayRoutine != null) StopCoroutine(delayRoutine);
          delayRoutine = StartCoroutine(DelayRoutine(float.Parse(seconds)));
          break;

        case "!=FadeIn":
          HideAllOptions();
          string fadeInSeconds = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          fadeInSeconds = fadeInSeconds.Substring(0, fadeInSeconds.LastIndexOf(")"));

          if (fadeInRoutine != null) StopCoroutine(fadeInRoutine);
          fadeInRoutine = StartCoroutine(FadeInRoutine(float.Parse(fadeInSeconds)));
          break;

        case "!=FadeOut":
          HideAllOptions();
          string fadeOutSeconds = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          fadeOutSeconds = fadeOutSeconds.Substring(0, fadeOutSeconds.LastIndexOf(")"));

          if (fadeOutRoutine != null) StopCoroutine(fadeOutRoutine);
          fadeOutRoutine = StartCoroutine(FadeOutRoutine(float.Parse(fadeOutSeconds)));
          break;

        case "!=ScreenShake":
          // Instant commands like this bump the index and call PlaySequence recursively, so a run
          // of commands executes in one frame.
          CameraShakeManager.Instance.SmallCameraShake();
          curEventIndex ++;
          PlaySequence();
          break;

        case "!=ScreenFlash":
          string flashColor = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          flashColor = flashColor.Substring(0, flashColor.LastIndexOf(")"));

          // Only the three spellings of red flash red; any other argument flashes white.
          if (flashColor == "Red" || flashColor == "RED" || flashColor == "red") {
            ScreenFlashManager.Instance.FlashRed();
          } else {
            ScreenFlashManager.Instance.FlashWhite();
          }

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=PlaySound":
          string soundName = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          soundName = soundName.Substring(0, soundName.LastIndexOf(")"));

          AudioManager.Instance.Play(soundName);

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=GiveSuper":
          string warPodKey = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          warPodKey = warPodKey.Substring(0, warPodKey.LastIndexOf(")"));
          
          // The argument is an index into BattleTeamManager's warPods, and that pod gets 100
          // energy.
          BattleTeamManager.Instance.warPods[ int.Parse(warPodKey) ].AddEnergy(100);
          Debug.Log ("Giving full energy to " + BattleTeamManager.Instance.warPods[ int.Parse(warPodKey) ].name);

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=PauseCombat":
          CombatManager.Instance.PauseCombat();
          
          curEventIndex ++;
          PlaySequence();
          break;

        case "!=ResumeCombat":
          CombatManager.Instance.ResumeCombat();
          
          curEventIndex ++;
          PlaySequence();
          break;

        case "!=SetLayout":
          string layout = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          layout = layout.Substring(0, layout.LastIndexOf(")"));

          // Enum.Parse here is case-sensitive, so the argument must match a DialogLayout name
          // exactly or it throws.
          SetLayout( (DialogLayout) Enum.Parse(typeof(DialogLayout), layout) );

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=SetInteraction":
          string mode = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          mode = mode.Substring(0, mode.LastIndexOf(")"));

          SetInteractionMode ( (DialogInteractionMode) Enum.Parse(typeof(DialogInteractionMode), mode), useCombatSpotlight);

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=ClearDialogs":
          DeleteAllLoadedDialogs();

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=EnableSuperButtons":
          CharacterSuperManager.Instance.ToggleSuperBlock(false);

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=Spotlight":
          string _spotlightObject = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          _spotlightObject = _spotlightObject.Substring(0, _spotlightObject.LastIndexOf(")"));
          // "!=Spotlight(Target,Type)": the part after the comma is compared with "Screen"
          // exactly, so a space after the comma turns the spotlight into MaskSpot.
          string[] _spotlightCommands = _spotlightObject.Split(new char[]{','});

          SetupSpotlight(_spotlightCommands[0], _spotlightCommands[1], false);

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=DisableMaskTag":
          DisableMaskTag();
          
          curEventIndex ++;
          PlaySequence();
          break;

        case "!=CombatSpotlight":
          string _combatSpotlightObject = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          _combatSpotlightObject = _combatSpotlightObject.Substring(0, _combatSpotlightObject.LastIndexOf(")"));
          string[] _combatSpotlightCommands = _combatSpotlightObject.Split(new char[]{','});

          SetupSpotlight(_combatSpotlightCommands[0], _combatSpotlightCommands[1], true);

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=ScrollShop":
          string _shopScrollerCommand = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          _shopScrollerCommand = _shopScrollerCommand.Substring(0, _shopScrollerCommand.LastIndexOf(")"));

          ShopScroller.Instance.ScrollTo(float.Parse(_shopScrollerCommand));

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=SetCombatTeamAssignability":
          string _combatTeamAssignability = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          _combatTeamAssignability = _combatTeamAssignability.Substring(0, _combatTeamAssignability.LastIndexOf(")"));
          string[] _setCombatTeamCommands = _combatTeamAssignability.Split(new char[]{','});

          // Needs three comma-separated integers; int.Parse throws if any part is not a whole
          // number.
          AssignmentCard.Instance.SetAssignability( int.Parse(_setCombatTeamCommands[0]), int.Parse(_setCombatTeamCommands[1]), int.Parse(_setCombatTeamCommands[2]) );

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=SortCollectionByQuantity":
          HeroPanelManager.Instance.SortCollection(SortMode.QUANTITY);

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=UnlockCommonRareEntitiesInPossession":
          CharacterDataManager.Instance.UnlockCommonRareEntitiesInPossession();

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=RequestReview":
          AppReviewer.RequestReview();

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=UnlockScrollers":
          // Fires Hide without ending the dialog, so listeners react as if the menu closed while
          // playback keeps going.
          if (OnDialogMenuEvent != null) OnDialogMenuEvent.Invoke(DialogMenuEvent.Hide);

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=LockScrollers":
          if (OnDialogMenuEvent != null) OnDialogMenuEvent.Invoke(DialogMenuEvent.Show);

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=InitStarterPack":
          StarterPackManager.Instance.InitializeStarterPack();

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=ShowLeftHeroAssignTutorial":
          HeroPanelManager.Instance.EnableLeftHeroAssignTutorial();

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=ShowRightHeroAssignTutorial":
          HeroPanelManager.Instance.EnableRightHeroAssignTutorial();

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=DisableHeroAssignTutorial":
          HeroPanelManager.Instance.DisableHeroAssignTutorial();

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=ShowEventOutro":
          KTPlayManager.Instance.ShowInterstitial("299");

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=EnableTutorialSkip":
          isTutorial = true;

          curEventIndex ++;
          PlaySequence();
          break;

        case "!=LoadLevel":
          // Same steps as LoadLevel, but playback continues with the next line after the
          // transition starts.
          string _levelPath = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf('(') + 1);
          _levelPath = _levelPath.Substring(0, _levelPath.LastIndexOf(")"));

          Debug.Log ("Loading Level from : " + _levelPath);
          LevelData _loadedLevelData = Resources.Load<LevelData>(_levelPath);
          Debug.Log ("Using Level Data : " + _loadedLevelData.name);

          GameManager.Instance.SetLevelData(_loadedLevelData);
          TransitionManager.Instance.TransitionOut("Game");
          
          curEventIndex ++;
          PlaySequence();
          break;

        case "!=RelayTutorialManager":
          // The three tutorial commands advance curEventIndex themselves, or end the tutorial, so
          // no increment follows them here.
          RelayTutorialManager();
          break;

        case "!=AdvanceTutorialManager":
          AdvanceTutorialManager();
          break;

        case "!=EndTutorialManager":
          EndTutorialManager();
          break;

        case "!=PauseVictory":
          EndGameManager.Instance.PauseVictory();

          curEventIndex ++;
          PlaySequence();
          break;
        
        case "!=ResumeVictory":
          EndGameManager.Instance.ResumeVictory();
          
          curEventIndex ++;
          PlaySequence();
          break;
        
        // An unrecognised command neither advances nor ends the dialog, so playback stops on that
        // line.
        default: break;
      }
    } else if (sequenceLines[curEventIndex].Contains("!~")) {
      string signal = sequenceLines[curEventIndex];
      // Signals such as "!~End;" are cut at ';'; other text is logged and, like an unknown
      // command, stops playback.
      signal = signal.Substring(0, signal.IndexOf(';'));

      switch (signal) {
        case "!~End": EndDialog(); break;
        case "!~end": EndDialog(); break;
        case "!~CancelDialog": CancelDialog(); break;
        case "!~cancelDialog": CancelDialog(); break;
        default: Debug.Log ("Cannot read " + sequenceLines[curEventIndex]); break;
      }
    }
    
    else if (sequenceLines[curEventIndex].Contains("&=")) {
      // Parse first response
      string firstLabel = sequenceLines[curEventIndex];
      // A choice line "&=First&&Second;", for example "&=Yes&&No;", sets the labels "Yes" and
      // "No". FirstResponse then plays the next line and SecondResponse the one after it.
      firstLabel = firstLabel.Substring(
        firstLabel.IndexOf("&=") + 2
      );
      firstLabel = firstLabel.Substring(
        0, firstLabel.IndexOf("&&")
      );

      // Parse second response
      string secondLabel = sequenceLines[curEventIndex];
      secondLabel = secondLabel.Substring(
        secondLabel.IndexOf("&&") + 2
      );
      secondLabel = secondLabel.Substring(
        0, secondLabel.IndexOf(';')
      );

      firstResponseLabel.text = firstLabel;
      secondResponseLabel.text = secondLabel;
      ShowTwoOptions();
    }
    
    else if (sequenceLines[curEventIndex].Contains("->")) {
      // Parse header to jump
      string header = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf("->") + 2);
      // "->Name;" loads that section; GetSequence resets the index to 0 and the first line of the
      // new section plays right away.
      header = header.Substring(0, header.IndexOf(';'));

      GetSequence(header);
      ShowOneOption();
      PlaySequence();
    }
    
    else if (sequenceLines[curEventIndex].Contains("?~")) {
      // Parse the player actions to wait for
      string first = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf("?~") + 2);
      
      // "?~Action;" waits for one PlayerAction and "?~A&&B;" for either of two; the names must
      // match the enum exactly. Playback pauses until PlayerActionTracker reports a match to
      // CheckPlayerAction.
      if (!first.Contains("&&")) {
        first = first.Substring(0, first.IndexOf(';'));

        playerAction1 = (PlayerAction) Enum.Parse(typeof(PlayerAction), first);
        playerAction2 = PlayerAction.None;
      } else {
        // there are two actions to catch
        string firstAct = first.Substring(0, first.IndexOf("&&"));
        string secondAct = first.Substring(first.IndexOf("&&") +2);
        secondAct = secondAct.Substring(0, secondAct.IndexOf(';'));

        playerAction1 = (PlayerAction) Enum.Parse(typeof(PlayerAction), firstAct);
        playerAction2 = (PlayerAction) Enum.Parse(typeof(PlayerAction), secondAct);
      }

      PlayerActionTracker.OnPlayerAction += CheckPlayerAction;
    }

    else if (sequenceLines[curEventIndex].Substring(0, 1).Contains("?")) {
      // A condition line has the form "?<op><Subject>(<value>)". For "?>Coin(100)" the op is ">",
      // the subject "Coin" and the value "100", and the condition holds when gold is 100 or more,
      // because ">" and "<" compare inclusively. Hero, IsReviewable, IsMissionCompleted and
      // IsTriggerCompleted ignore the op, and any other subject must be a Loot name.
      bool isTrueCondition = false;
      
      string cond = sequenceLines[curEventIndex].Substring(1, 1);
      string subject = sequenceLines[curEventIndex];
      subject = subject.Substring(subject.IndexOf(cond) + 1);
      subject = subject.Substring(0, subject.IndexOf('('));

      string val = sequenceLines[curEventIndex];
      val = val.Substring(val.IndexOf("(") + 1);
      val = val.Substring(0, val.IndexOf(")"));

      int resultValue = 0;

      switch (subject) {
        case "Coin": resultValue = PlayerDataManager.Instance.GetPlayerGold(); break;
        case "Crystal": resultValue = PlayerDataManager.Instance.GetPlayerCrystal(); break;
        case "Hero": break;
        case "IsReviewable": break;
        case "IsMissionCompleted": break;
        case "IsTriggerCompleted": break;
        default: resultValue = LootDataManager.Instance.GetLootQuantity( (Loot) Enum.Parse(typeof(Loot), subject)); break;
      }

      if (subject == "Hero") {
        isTrueCondition = CharacterDataManager.Instance.IsUnlocked(val);
      } else if (subject == "IsReviewable") {
        isTrueCondition = AppReviewer.isReviewable;
      } else if (subject == "IsMissionCompleted") {
        isTrueCondition = MissionManager.Instance.isMissionCompleted(int.Parse(val));
      } else if (subject == "IsTriggerCompleted") {
        isTrueCondition = PlayerDataManager.Instance.GetMainTriggerProgress(int.Parse(val));
      }
      
      else {
        switch (cond) {
          case ">":
            if (resultValue >= int.Parse(val)) isTrueCondition = true;
            break;
          case "<":
            if (resultValue <= int.Parse(val)) isTrueCondition = true;
            break;
          case "=":
            if (resultValue == int.Parse(val)) isTrueCondition = true;
            break;
          default: isTrueCondition = false; break;
        }
      }

      // A true condition plays the next line and a false one skips it; with "?>Coin(100)", then
      // "->Rich;", then "->Poor;", 150 gold jumps to Rich and 50 gold jumps to Poor.
      if (isTrueCondition) {
        curEventIndex ++;
        PlaySequence();
      } else if (!isTrueCondition) {
        curEventIndex += 2;
        PlaySequence();
      }
    } 

    else if (sequenceLines[curEventIndex].Contains(":+") || sequenceLines[curEventIndex].Contains(":-")) {
      // A gain or loss line has the form ":+Item(n)" or ":-Item(n)", with the sign at index 1.
      // ":+Coin(50)" gives item "Coin" and amount 50; a loss passes the negated amount to the same
      // save methods.
      string operation = sequenceLines[curEventIndex].Substring(1, 1);
      Operation op = Operation.Addition;
      bool isGaining = false;
      switch (operation) {
        case "+": op = Operation.Addition; isGaining = true; break;
        case "-": op = Operation.Subtract; isGaining = false; break;
        default: break;
      }

      string itemName = sequenceLines[curEventIndex];
      itemName = itemName.Substring(itemName.IndexOf(operation) + 1);
      itemName = itemName.Substring(0, itemName.IndexOf('('));

      string val = sequenceLines[curEventIndex];
      val = val.Substring(val.IndexOf("(") + 1);
      val = val.Substring(0, val.IndexOf(")"));

      Sprite iconItem;

      switch (itemName) {
        case "Coin":
          if (op == Operation.Addition) PlayerDataManager.Instance.SavePlayerGold(int.Parse(val));
          else if (op == Operation.Subtract) PlayerDataManager.Instance.SavePlayerGold(-int.Parse(val));
          iconItem = dialogAtlas.GetSprite("HexCoin");
          break;
        
        case "Crystal":
          if (op == Operation.Addition) PlayerDataManager.Instance.SavePlayerCrystal(int.Parse(val));
          else if (op == Operation.Subtract) PlayerDataManager.Instance.SavePlayerCrystal(-int.Parse(val));
          iconItem = dialogAtlas.GetSprite("HexCrystal");
          break;

        default:
          // An item other than Coin or Crystal must be an exact Loot enum name, or Enum.Parse
          // throws.
          Loot loot = (Loot) Enum.Parse(typeof(Loot), itemName);
          if (op == Operation.Addition) LootDataManager.Instance.SaveNewLootData(loot, int.Parse(val));
          else if (op == Operation.Subtract) LootDataManager.Instance.SaveNewLootData(loot, -int.Parse(val));

          iconItem = LootDataUtility.Instance.GetIcon(loot);
          break;
      }

      // A notice showing the icon and the amount replaces or joins the bubbles according to the
      // layout, then waits for a tap.
      GameObject _dialogRenderer = Instantiate(noticeRendererPrefab, tempDialogParent);
      LayoutDialogInstance(_dialogRenderer);
      _dialogRenderer.GetComponent<NoticeRenderer>().Render(isGaining, iconItem, int.Parse(val), itemName);
      ShowOneOption();
      
      
    }
    
    else if (sequenceLines[curEventIndex].Contains("-:")) {
      // Narration uses "-:text" or "--:text", with the text after the first ':'. The "--" form
      // advances at once and the single-dash form waits for NextResponse.
      string statement = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf(":") + 1);

      GameObject _dialogRenderer = Instantiate(statementRendererPrefab, tempDialogParent);
      LayoutDialogInstance(_dialogRenderer);
      _dialogRenderer.GetComponent<StatementRenderer>().Render(statement);

      if (sequenceLines[curEventIndex].Substring(0, 2) == "--") {
        curEventIndex ++;
        PlaySequence();
      } else {
        ShowOneOption();
      }
    }

    else {
      string characterHeader = string.Empty;
      
      // A speaker line "--Name:text" drops two leading characters and any other speaker line drops
      // one; the header runs to the first ':', so a header cannot contain ':', and lines shorter
      // than two characters throw here.
      if (sequenceLines[curEventIndex].Substring(0, 2) == "--") {
        characterHeader = sequenceLines[curEventIndex].Substring(2);
        characterHeader = characterHeader.Substring(0, characterHeader.IndexOf(":"));

      } else {
        characterHeader = sequenceLines[curEventIndex].Substring(1);
        characterHeader = characterHeader.Substring(0, characterHeader.IndexOf(":"));
      }

      string text = sequenceLines[curEventIndex].Substring(sequenceLines[curEventIndex].IndexOf(":") + 1);

      GameObject _dialogRenderer = Instantiate (dialogRendererPrefab, tempDialogParent);
      LayoutDialogInstance(_dialogRenderer);
      // The header must be a style key loaded by LoadDialogStyles.
      _dialogRenderer.GetComponent<DialogRenderer>().Render(text, dialogStyles[characterHeader], isTutorial);

      if (sequenceLines[curEventIndex].Substring(0, 2) == "--") {
        curEventIndex ++;
        PlaySequence();
      } else {
        ShowOneOption();
      }
    }
  }

  /// <summary>
  /// Looks for the first active object tagged "SpotlightTarget" with the given name, switches to
  /// MaskScreen for "Screen" or to MaskSpot otherwise, and sizes the chosen mask to the target's
  /// rect. The rect is scaled by 1.5 for combat and 1.2 otherwise, so a 200x100 target gets a
  /// 240x100... no, a 240x120 normal mask. If no target is found, the mode has still changed and
  /// only an error is logged.
  /// </summary>
  private void SetupSpotlight(string spotlightObjectName, string interactionType, bool isCombatSpotlight) {
    GameObject[] spotlightObjects = GameObject.FindGameObjectsWithTag("SpotlightTarget");
    GameObject spotlightObject = null;

    for (int i = 0; i < spotlightObjects.Length; i ++) {
      if (spotlightObjects[i].name == spotlightObjectName) {
        spotlightObject = spotlightObjects[i];
        break;
      }
    }

    useCombatSpotlight = isCombatSpotlight;

    if (interactionType == "Screen") {
      SetInteractionMode(DialogInteractionMode.MaskScreen, useCombatSpotlight);
    } else {
      SetInteractionMode(DialogInteractionMode.MaskSpot, useCombatSpotlight);
    }

    if (spotlightObject != null) {
      float bufferScale = 1f;
      if (isCombatSpotlight) bufferScale = 1.5f;
      else bufferScale = 1.2f;
      
      if (isCombatSpotlight) {
        combatSpotlightMask.position = spotlightObject.transform.position;
        combatSpotlightMask.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, spotlightObject.GetComponent<RectTransform>().rect.width * bufferScale);
        combatSpotlightMask.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, spotlightObject.GetComponent<RectTransform>().rect.height * bufferScale);
      } else {
        spotlightMask.position = spotlightObject.transform.position;
        spotlightMask.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, spotlightObject.GetComponent<RectTransform>().rect.width * bufferScale);
        spotlightMask.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, spotlightObject.GetComponent<RectTransform>().rect.height * bufferScale);
      }

      // Only the non-combat spotlight shows the mask tag; !=DisableMaskTag hides it again.
      if (!isCombatSpotlight) EnableMaskTag();
    } else {
      Debug.LogError(string.Format("{0} does not exist", spotlightObjectName));
    }
  }

  private void EnableMaskTag () {
    maskTag.SetActive(true);
  }

  private void DisableMaskTag () {
    maskTag.SetActive(false);
  }

  /// <summary>
  /// The first action moves one line and the second moves two, mirroring the two-choice rule.
  /// Either match unsubscribes before advancing, so one report cannot advance twice; other actions
  /// are ignored and the handler stays subscribed. The param values are not used.
  /// </summary>
  private void CheckPlayerAction(PlayerAction act, params string[] param) {
    if (playerAction1 == act) {
      playerAction1 = PlayerAction.None;
      playerAction2 = PlayerAction.None;
      PlayerActionTracker.OnPlayerAction -= CheckPlayerAction;

      curEventIndex ++;
      PlaySequence();
    }

    else if (playerAction2 == act) {
      playerAction1 = PlayerAction.None;
      playerAction2 = PlayerAction.None;
      PlayerActionTracker.OnPlayerAction -= CheckPlayerAction;

      curEventIndex += 2;
      PlaySequence();
    }
  }

  /// <summary>
  /// Threaded keeps appending to the thread group. Top, Mid and Bottom snap the instance to the
  /// group's position and destroy earlier renderers first, so only the newest one is shown.
  /// Deleting happens before Add, so the new instance survives.
  /// </summary>
  private void LayoutDialogInstance (GameObject dialogInstance) {
    if (dialogLayout == DialogLayout.Threaded) {
      dialogInstance.transform.SetParent(threadedDialogGroup);

    } else if (dialogLayout == DialogLayout.Top) {
      dialogInstance.transform.SetParent(topDialogGroup);
      dialogInstance.transform.position = topDialogGroup.position;
    
    } else if (dialogLayout == DialogLayout.Mid) {
      dialogInstance.transform.SetParent(midDialogGroup);
      dialogInstance.transform.position = midDialogGroup.position;
    
    } else if (dialogLayout == DialogLayout.Bottom) {
      dialogInstance.transform.SetParent(bottomDialogGroup);
      dialogInstance.transform.position = bottomDialogGroup.position;
    }

    if (dialogLayout != DialogLayout.Threaded) DeleteAllLoadedDialogs();
    loadedDialogRenderers.Add(dialogInstance);
  }

  /// <summary>
  /// Each frame picks a random offset of up to 0.25 on x and y and pulls it toward zero by the
  /// elapsed time, so at 0.5 s half the random offset remains; at 1 s the root is reset to the
  /// origin.
  /// </summary>
  private IEnumerator ShakeRoutine () {
    float time = 0f;
    
    Vector3 shakeTarget = Vector3.zero;
    
    while(true) {
      time += Time.deltaTime;
      shakeTarget.x = UnityEngine.Random.Range(-0.25f, 0.25f);
      shakeTarget.y = UnityEngine.Random.Range(-0.25f, 0.25f);
      shakeTarget.z = 0f;

      shakeTarget = Vector3.Lerp(shakeTarget, Vector3.zero, time);

      shakeRoot.position = shakeTarget;

      if (time >= 1.0f) {
        shakeRoot.position = Vector3.zero;
        StopCoroutine(shakeRoutine);
      }

      yield return null;
    }
  }

  /// <summary>
  /// isDelaying blocks the response buttons for the whole wait, then the script advances by one
  /// line.
  /// </summary>
  private IEnumerator DelayRoutine(float seconds) {
    isDelaying = true;
    yield return new WaitForSeconds(seconds);
    isDelaying = false;
    curEventIndex ++; PlaySequence();
  }

  /// <summary>
  /// Fades the fade image toward transparent black, lerping from its current color with t = elapsed
  /// / seconds each frame. The end color is set exactly, then the next line plays. A zero duration
  /// finishes on the first frame, since the ratio clamps to 1.
  /// </summary>
  private IEnumerator FadeInRoutine(float seconds) {
    float time = 0f;
    Color targetColor;

    targetColor = Color.black;

    targetColor.a = 0f;

    while (true) {
      time += Time.deltaTime;
      fadeImage.color = Color.Lerp(fadeImage.color, targetColor, Mathf.Clamp01(time / seconds));
      
      if (time >= seconds) {
        fadeImage.color = targetColor;
        curEventIndex ++;
        PlaySequence();
        if (fadeInRoutine != null) StopCoroutine(fadeInRoutine);
      }

      yield return null;
    }
  }

  /// <summary>
  /// Mirror of FadeInRoutine with opaque black as the target.
  /// </summary>
  private IEnumerator FadeOutRoutine(float seconds) {
    float time = 0f;
    Color targetColor;

    targetColor = Color.black; targetColor.a = 1f;

    while (true) {
      time += Time.deltaTime;
      fadeImage.color = Color.Lerp(fadeImage.color, targetColor, Mathf.Clamp01(time / seconds));
      
      if (time >= seconds) {
        fadeImage.color = targetColor;
        curEventIndex ++;
        PlaySequence();
        if (fadeOutRoutine != null) StopCoroutine(fadeOutRoutine);
      }

      yield return null;
    }
  }

  private void HideAllOptions () {
    doubleOption.SetActive (false);
    singleOption.SetActive (false);
  }

  /// <summary>
  /// Reapplies the current interaction mode to restore panels hidden by commands. In the Threaded
  /// layout it also shows the options panel with only the single continue button.
  /// </summary>
  private void ShowOneOption () {
    SetInteractionMode(interactionMode, useCombatSpotlight);
    if (dialogLayout == DialogLayout.Threaded) {
      optionsPanel.SetActive(true);
      doubleOption.SetActive (false);
      singleOption.SetActive (true);
    }
  }
  
  /// <summary>
  /// Two buttons only appear in the threaded panel, so another layout is switched to Threaded and
  /// Panel first, which also clears the existing bubbles through SetLayout.
  /// </summary>
  private void ShowTwoOptions () {
    if (dialogLayout != DialogLayout.Threaded) {
      SetLayout(DialogLayout.Threaded);
      SetInteractionMode(DialogInteractionMode.Panel, useCombatSpotlight);
    }
    doubleOption.SetActive (true);
    singleOption.SetActive (false);
  }

  /// <summary>
  /// Full script text; LoadDialogStyles and GetSequence both slice it, and it is replaced on each
  /// StartDialog.
  /// </summary>
  public string data;
  private string curDialogFileName;

  /// <summary>
  /// Set from StartDialog; when true, the end-dialog trigger is skipped.
  /// </summary>
  private bool isEventDialog = false;
  public SpriteAtlas dialogPortraits;

  public bool testOnStart = false;

  /// <summary>
  /// If the newest renderer has a TextRenderer that has not finished rendering, this only raises
  /// OnPlayerAction and stays on the line; otherwise it advances. At least one renderer must be
  /// loaded, or the index -1 throws.
  /// </summary>
  public void NextResponse () {
    if (isDelaying) {
      Debug.Log("Interaction denied due to delay sequence");
    } else {
      if(loadedDialogRenderers[loadedDialogRenderers.Count - 1].GetComponent<TextRenderer>() && !loadedDialogRenderers[loadedDialogRenderers.Count - 1].GetComponent<TextRenderer>().renderEnded) {
        if (OnPlayerAction != null) OnPlayerAction();
      } else {
        curEventIndex ++;
        PlaySequence();
      }
    }
  }

  /// <summary>
  /// Raises OnPlayerAction, then plays the line right after the choice line.
  /// </summary>
  public void FirstResponse () {
    if (isDelaying) {
      Debug.Log("Interaction denied due to delay sequence");
    } else {
      if (OnPlayerAction != null) OnPlayerAction();
      curEventIndex ++;
      PlaySequence();
    }
  }

  /// <summary>
  /// Skips one line past the choice line, so the second outcome sits two lines after it.
  /// </summary>
  public void SecondResponse () {
    if (isDelaying) {
      Debug.Log("Interaction denied due to delay sequence");
    } else {
      if (OnPlayerAction != null) OnPlayerAction();
      curEventIndex += 2;
      PlaySequence();
    }
  }

  /// <summary>
  /// Extra characters skipped beside each line break when slicing styles and sections; at its
  /// default of 0, a line break is taken as a single '\n'.
  /// </summary>
  private int windowsOffset;
  public Text testDialog;

  /// <summary>
  /// The path is passed to Resources.Load, so it is relative to a Resources folder without an
  /// extension; a missing asset makes the name log throw before the level data is set.
  /// </summary>
  public void LoadLevel (string levelPath) {
    Debug.Log ("Loading Level from : " + levelPath);

    LevelData _loadedLevelData = Resources.Load<LevelData>(levelPath);
    Debug.Log ("Using Level Data : " + _loadedLevelData.name);

    GameManager.Instance.SetLevelData(_loadedLevelData);
    TransitionManager.Instance.TransitionOut("Game");
  }
}
