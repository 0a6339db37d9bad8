/*
 * Widget for tuning one action's setting: a set of marks shows the current level, and Increase and
 * Decrease change it through the argument. Select, Unselect, Lock and Unlock are forwarded to the
 * argument. Update shows the two buttons and disables the collider while the widget is selected.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class SettingProbabilityActionWidget : NGUIWindowWidget
{
        public UILabel NameAction;
        public MarkWidget[] MarkWidgets;
        public UIButton IncreaseButton;
        public UIButton DecreaseButton;
        public BoxCollider BoxCollider;

        public CommandType Command;

        public ISettingProbabilityActionWidgetArg Parameter {
                get {return (ISettingProbabilityActionWidgetArg) base.Parameter;}
                set {base.Parameter = value;}
        }

        protected override void ReadParameter ()
        {
                base.ReadParameter();

                for (int i = 0; i < MarkWidgets.Length; i++) {
                        // Each mark gets its own fresh argument before EditMarkStatus runs, since
                        // MarkWidget.On and Off do nothing without one.
                        MarkWidgets[i].Parameter = new MarkWidgetArg();
                }

                EditMarkStatus();
        }

        public void Increase()
        {
                if(Parameter != null) {
                        Parameter.Increase();
                        // Marks are refreshed right after the change so they reflect the new Curr;
                        // Select and Unselect do not refresh them.
                        EditMarkStatus();
                }
        }

        public void Decrease()
        {
                if(Parameter != null) {
                        Parameter.Decrease();
                        EditMarkStatus();
                }
        }

        public void Select()
        {
                if(Parameter != null) {
                        Parameter.Select();
                }
        }

        void Update ()
        {
                if(Parameter != null) {
                        if(IncreaseButton) {
                                IncreaseButton.gameObject.SetActive(Parameter.IsSelected);
                        }

                        if(DecreaseButton) {
                                DecreaseButton.gameObject.SetActive(Parameter.IsSelected);
                        }

                        if(BoxCollider) {
                                // The collider is enabled only while unselected, so it and the
                                // buttons are never active together.
                                BoxCollider.enabled = !Parameter.IsSelected;
                        }
                }
        }

        public void Unselect()
        {
                if(Parameter != null) {
                        Parameter.Unselect();
                }
        }

        public void EditMarkStatus()
        {
                if(Parameter != null) {
                        for (int i = 0; i < MarkWidgets.Length; i++) {
                                // Marks fill from the start: Curr 3 with five marks turns on marks
                                // 1 to 3 in red, MarkWidget.On's default, and turns the other two
                                // off.
                                if(i + 1 <= Parameter.Curr) {
                                        MarkWidgets[i].On();
                                } else {
                                        MarkWidgets[i].Off();
                                }
                        }
                }
        }

        public void Lock()
        {
                if(Parameter != null) {
                        Parameter.Lock();
                }
        }

        public void Unlock()
        {
                if(Parameter != null) {
                        Parameter.Unlock();
                }
        }

}
