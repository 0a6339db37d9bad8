/*
 * Registration form window. Each frame, Update checks that the four inputs are assigned and throws
 * ArgumentNullException otherwise. It then passes the current values to the parameter, shows
 * either the buttons or the hourglass according to IsShowButton, and adjusts each input's type.
 * Register starts the waiting animation and gives the parameter a callback that hides the window
 * and shows a message with the email. Show hides the AuthorizationScreen while the form is open,
 * and Hide brings it back.
 */
using System;
using com.VelteRel.Dialogs;
using UnityEngine;

public class WindowRegistration : NGUIWindow 
{
    public UIInput Nickname;
    public UIInput Email;
    public UIInput Password;
    public UIInput ConfirmPassword;
    public UIButton ButtonRegistration;
    public UIButton CloseButton;
    public HourglassWaitingWidget HourglassWaitingWidget;

    private AuthorizationScreen _authorizationScreen;

    public new IWindowRegistrationArg Parameter
    {
        get { return ((IWindowRegistrationArg)base.Parameter); }
        set { base.Parameter = value; }
    }

    void Update()
    {
        if (!Nickname)
        {
            throw new ArgumentNullException("WindowAuthorization error: field Nickname is not set");
        }
        if (!Email)
        {
            throw new ArgumentNullException("WindowAuthorization error: field Email is not set");
        }
        if (!Password)
        {
            throw new ArgumentNullException("WindowAuthorization error: field Password is not set");
        }
        if (!ConfirmPassword)
        {
            throw new ArgumentNullException("WindowAuthorization error: field ConfirmPassword is not set");
        }

        if (Parameter != null)
        {
            Parameter.SetData(Nickname.value, Email.value, Password.value, ConfirmPassword.value);

            if (ButtonRegistration)
            {
                ButtonRegistration.gameObject.SetActive(Parameter.IsShowButton);
            }
            if (CloseButton)
            {
                CloseButton.gameObject.SetActive(Parameter.IsShowButton);
            }
            if (HourglassWaitingWidget)
            {
                HourglassWaitingWidget.gameObject.SetActive(!Parameter.IsShowButton);
            }
        }

        CheckInputField(Nickname);
        CheckInputField(Email);
        CheckInputField(Password);
        CheckInputField(ConfirmPassword);
    }

    /// <summary>
    /// Изменяет тип поля ввода в зависимости от типа данных.
    /// </summary>
    private void CheckInputField(UIInput uiInput)
    {
        // Clears the placeholder text once the field is selected.
        if (uiInput.isSelected && uiInput.value == uiInput.defaultText)
        {
            uiInput.value = string.Empty;
        }

        // Masks input only for the two password fields, found by GameObject name, and only when
        // they hold typed text rather than the placeholder, so the placeholder stays readable.
        if ((uiInput.name == "InputField Password" || uiInput.name == "InputField Confirm Password")
            && uiInput.value != uiInput.defaultText)
        {
            uiInput.inputType = UIInput.InputType.Password;
        }
        else
        {
            uiInput.inputType = UIInput.InputType.Standard;
        }
    }

    public void Register()
    {
        if (Parameter != null)
        {
            if (HourglassWaitingWidget)
            {
                HourglassWaitingWidget.gameObject.SetActive(true);
                HourglassWaitingWidget.Play();
            }
            // The callback receives an email and a day count, and only the email is shown.
            Parameter.Register((email, day) => IsRegistered(email, day));
        }
    }

    public void FBRegister()
    {
    }

    private void IsRegistered(string email, int day)
    {
        Hide();
        // Начинаем новую игру со стартауп экрана.
        DialogManager.ShowDialog(new WindowMessageArg(email));
    }

    public override void Show()
    {
        // The screen is cached after the first lookup, so later Show calls reuse it.
        if (!_authorizationScreen)
        {
            _authorizationScreen = FindObjectOfType<AuthorizationScreen>();
        }

        if (_authorizationScreen)
        {
            _authorizationScreen.gameObject.SetActive(false);
        }
        
        base.Show();
    }

    public override void Hide()
    {
        if (_authorizationScreen)
        {
            _authorizationScreen.gameObject.SetActive(true);
        }
        
        base.Hide();
    }
}
