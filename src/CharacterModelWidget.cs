/*
 * Shows a 3D character model inside a UI widget, driven by an ICharacterModelWidgetArg parameter.
 * Setting the parameter moves the event subscriptions from the old argument to the new one and
 * destroys the current model. The model is then rebuilt on demand, because Update and OnEnable
 * call CreateModel, which spawns a fighter only when a parameter is set and no model exists. Aura,
 * avatar, try-on and equip events each make sure a model exists and then apply the change through
 * AuraController, AvatarTemplateManager or ClothingController. When IsRotatable is set, mouse
 * drags over tagged colliders spin the model, and on release it eases back to its resting
 * rotation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using _Trbl = com.VelteRel.Games.TribalFight;

using _I = com.VelteRel.Games.TribalFight.Items.Data;

public class CharacterModelWidget : HasParameter
{
    /// <summary>
    /// Typed view over the base parameter; the cast throws if a parameter of another type was
    /// stored in the base.
    /// </summary>
    public new ICharacterModelWidgetArg Parameter {
        get { return (ICharacterModelWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    /// <summary>
    /// Kept so that ReadParameter can detach from the argument it subscribed to last time.
    /// </summary>
    ICharacterModelWidgetArg _prevParameter;

    public Transform ModelContainer;
    public Transform Position;
    public bool ShowAura = true;
    public bool ShowAvatar = true;
    public bool IsRotatable;
    public bool SetLayer;
    GameObject _model;
    private float _speed = 5.0f;

    private Camera UICamera;
    private GameObject _leftModel;
    private GameObject _rightModel;
    private GameObject _rotationObj;
    private float currentX;
    private UITweener tweenL;
    private UITweener tweenR;
    private bool normalization;

    bool _isNeedCreatModel;

    /// <summary>
    /// Per-character scale overrides set in the inspector; GetScaleFor checks these before its
    /// built-in values.
    /// </summary>
    [SerializeField] public List<CharacterScalePair> Scales;

    [Serializable]
    public class CharacterScalePair
    {
        [SerializeField] public _Trbl.CharacterType Character;
        [SerializeField] public float Scale;

        public CharacterScalePair()
        {
            
        }

        public CharacterScalePair(_Trbl.CharacterType character, float scale)
        {
            Character = character;
            Scale = scale;
        }
    }

    /// <summary>
    /// The old argument is unsubscribed and detached before the new one subscribes, so no handler
    /// is attached to both. Destroying the model lets the next CreateModel build one for the new
    /// character type.
    /// </summary>
    protected override void ReadParameter()
    {
        base.ReadParameter();
        
        if (_prevParameter != null)
        {
            _prevParameter.Unsubscribe();

            _prevParameter.OnAura -= OnAuraHandler;
            _prevParameter.OnAvatar -= OnAvatarHandler;
            _prevParameter.OnTry -= OnTryHandler;
            _prevParameter.OnCancelTry -= OnCancelTryHandler;
            _prevParameter.OnEquiped -= OnEquipedHandler;
            _prevParameter.OnUnequiped -= OnUnequipedHandler;
        }

        Parameter.Subscribe();

        _prevParameter = Parameter;

        if (_model)
        {
            Destroy(_model);
        }

        Parameter.OnAura += OnAuraHandler;
        Parameter.OnAvatar += OnAvatarHandler;
        Parameter.OnTry += OnTryHandler;
        Parameter.OnCancelTry += OnCancelTryHandler;
        Parameter.OnEquiped += OnEquipedHandler;
        Parameter.OnUnequiped += OnUnequipedHandler;
    }

    /// <summary>
    /// Avatar and aura toggles set the flag and reapply it; when hidden, 0 is passed instead of the
    /// parameter's value.
    /// </summary>
    public void AvatarOn () {
        ShowAvatar = true;
        OnAvatarHandler();
    }
    public void AvatarOff() {
        ShowAvatar = false;
        OnAvatarHandler();
    }

    public void AuraOn()
    {
        ShowAura = true;
        OnAuraHandler();
    }

    public void AuraOff()
    {
        ShowAura = false;
        OnAuraHandler();
    }

    void OnAuraHandler()
    {
        CreateModel();
        if (_model)
        {
            _model.GetComponent<AuraController>().Aura(ShowAura ? Parameter.Aura : 0);
        }
    }

    void OnAvatarHandler()
    {
        CreateModel();
        if (_model)
        {
            AvatarTemplateManager.I.SetAvatarTexture(_model, Parameter.CharacterType, ShowAvatar ? Parameter.Avatar : 0);
        }
    }

    void OnTryHandler(_I.Item item)
    {
        CreateModel();
        _model.GetComponent<ClothingController>().Show(item.Id, item.Type, item.IsEquiped);
    }

    void OnCancelTryHandler(_I.Item item)
    {
        CreateModel();
        if (_model)
        {
            // Cancel and unequip pass -1 as the id for the item's type, where try and equip pass
            // the item's own id.
            _model.GetComponent<ClothingController>().Show(-1, item.Type, item.IsEquiped);
        }
    }

    void OnEquipedHandler(_I.Item[] items)
    {
        CreateModel();
        if (_model)
        {
            // Each item is shown in array order on the same ClothingController.
            foreach (_I.Item item in items)
            {
                _model.GetComponent<ClothingController>().Show(item.Id, item.Type, item.IsEquiped);
            }
        }
    }

    void OnUnequipedHandler(_I.Item[] items)
    {
        CreateModel();
        if (_model)
        {
            foreach (_I.Item item in items)
            {
                _model.GetComponent<ClothingController>().Show(-1, item.Type, item.IsEquiped);
            }
        }
    }

    /// <summary>
    /// Mirrors the detach step in ReadParameter so the argument no longer calls into a destroyed
    /// widget.
    /// </summary>
    void OnDestroy()
    {
        if (Parameter != null)
        {
            Parameter.Unsubscribe();

            Parameter.OnAura -= OnAuraHandler;
            Parameter.OnAvatar -= OnAvatarHandler;
            Parameter.OnTry -= OnTryHandler;
            Parameter.OnCancelTry -= OnCancelTryHandler;
            Parameter.OnEquiped -= OnEquipedHandler;
            Parameter.OnUnequiped -= OnUnequipedHandler;
        }
    }

    public void CreateModel(_Trbl.CharacterType type)
    {
        // Does nothing without a container and position anchor, or when a model already exists;
        // the spawned fighter component is disabled.
        if (!ModelContainer || !Position || _model) return;

        var fighter = CharactersFactory.I.Create(type);
	    fighter.enabled = false;
        _model = fighter.gameObject;

        if (_model != null)
		{
			_model.transform.parent = ModelContainer;
			_model.transform.localScale = new Vector3(GetScaleFor(type), GetScaleFor(type), GetScaleFor(type));

			// The model sits at Position's local position, raised by GetOffsetY; only GerasimChic
			// gets an offset, of 0.1.
			_model.transform.localPosition = new Vector3(
				Position.localPosition.x,
				Position.localPosition.y + GetOffsetY(type),
				Position.localPosition.z);
			_model.transform.localRotation = new Quaternion(0,180,0,1);

			// Copies the widget's layer onto the model's direct children only, not onto deeper
			// descendants.
			if(SetLayer)
			{
				foreach (Transform child in _model.transform)
				{
					child.gameObject.layer = gameObject.layer;
				}
			}
			
			// If either child is missing, FindChild returns null and the resulting exception is
			// caught and logged; when the first is missing, the second is never reached.
			try{
				_model.transform.FindChild("2trisPlane").gameObject.SetActive(false);
				_model.transform.FindChild("2trisPlane1").gameObject.SetActive(false);
			}catch
			{
				Debug.LogError("NO SHADOW TO MODELS");
			}
			
			// Gives the new model the current aura, avatar and equipped items; _model is already
			// set, so the CreateModel call inside each handler returns at once.
			OnAuraHandler();
			OnAvatarHandler();
            OnEquipedHandler(Parameter.Items);
		}
    }

  

    /// <summary>
    /// An inspector entry wins over the switch. For example, Mage with no entry gives 1.2, while a
    /// Mage entry of 1.5 gives 1.5; unlisted types get 1.0.
    /// </summary>
    float GetScaleFor(_Trbl.CharacterType type)
    {
        if (Scales != null)
        {
            if (Scales.Find(c => c.Character == type) != null) 
            {
                return Scales.Find(c => c.Character == type).Scale;
            }
        }
       
        switch (type)
        {
            case _Trbl.CharacterType.Archer:
            case _Trbl.CharacterType.Wolf:
                return 1.3f;
            case _Trbl.CharacterType.Mage:
                return 1.2f;
            case _Trbl.CharacterType.Shaman:
                return 1.08f;
            case _Trbl.CharacterType.Healer:
                return 1.4f;
            case _Trbl.CharacterType.Druid:
                return 1.13f;
            case _Trbl.CharacterType.Warlock:
                return 1.37f;
            case _Trbl.CharacterType.GerasimChic:
                    return 1.4f;
            case _Trbl.CharacterType.LastM:
                    return 1.0f;
            case _Trbl.CharacterType.Master:
                return 1.3f;
            default:
                return 1.0f;
        }
    }
   
    float GetOffsetY(_Trbl.CharacterType type)
    {
        switch (type)
        {
            case _Trbl.CharacterType.GerasimChic:
                return 0.1f;
        }
        return 0;
    }
    
    /// <summary>
    /// Besides building any missing model, it reapplies the avatar texture each time the widget is
    /// re-enabled.
    /// </summary>
    void OnEnable()
    {
		CreateModel();
		if (_model != null && Parameter != null)
		{
            AvatarTemplateManager.I.SetAvatarTexture(_model, Parameter.CharacterType, ShowAvatar ? Parameter.Avatar : 0);
		}
    }
    
    /// <summary>
    /// Needs a scene object tagged "UICamera" with a Camera; CheckRotation raycasts through it.
    /// </summary>
    void Start() {

        var obj = GameObject.FindGameObjectWithTag("UICamera");
        UICamera = obj.GetComponent<Camera>();
    }

    void Update()
    {
        if (IsRotatable)
        {
            CheckRotation();
            NormalizeModel();
        }
        // Called each frame so a model appears as soon as a parameter is set or the previous model
        // has been destroyed.
        CreateModel();
    }

    void CreateModel()
    {
        if (IsParameterSet && !_model)
        {
            CreateModel(Parameter.CharacterType);
        }
    }

    #region controller Rotation
    /// <summary>
    /// On press the x position is recorded and a raycast is made; hitting either tagged collider
    /// makes the model the rotation target and stops easing back. While the button is held the
    /// model turns by the drag, and on release the target is cleared and easing back starts.
    /// </summary>
    private void CheckRotation() {
        if (Input.GetMouseButtonDown(0))
        {         
            currentX = Input.mousePosition.x;
            RaycastHit hit;
            var ray = UICamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit)) {
                if (hit.collider.tag == "chr_Lmodel") {
                    _rotationObj = _model;
                }
                else if (hit.collider.tag == "chr_Rmodel") {
                    _rotationObj = _model;
                }
            }
            normalization = false;
        }

        if (Input.GetMouseButton(0) && _rotationObj != null)
        {
            RotateModel(Input.mousePosition.x - currentX);
            currentX = Input.mousePosition.x;
        }
        if (Input.GetMouseButtonUp(0)) {
            _rotationObj = null;
            normalization = true;
        }
    }

    /// <summary>
    /// Each frame the rotation moves toward (0, 180, 0) by _speed times deltaTime of the remaining
    /// angle, for example 5 × 0.02 = 0.1 at 50 fps.
    /// </summary>
    void NormalizeModel() {
		if (!normalization) return;
		
		var qq = new Quaternion();	
        qq.eulerAngles = new Vector3(0, 180, 0);
        if (_model) {
            _model.transform.rotation = Quaternion.Lerp(_model.transform.rotation, qq, _speed * Time.deltaTime);	
        }
    }

    /// <summary>
    /// Only the sign of the drag matters. Each frame turns ±_speed × deltaTime × 100 degrees about
    /// up, opposite to the drag direction, for example −10 degrees at 50 fps for a rightward drag;
    /// no movement means no turn.
    /// </summary>
    void RotateModel(float speed) {
        float mul = 0.0f;
        if (speed < 0f) {
            mul = -1;
        } else if (speed > 0f) {
            mul = 1f;
        }
        if (_rotationObj) {
            _rotationObj.transform.Rotate(_speed * Vector3.up * Time.deltaTime * mul * -100f);
        }
    }
    #endregion
}
