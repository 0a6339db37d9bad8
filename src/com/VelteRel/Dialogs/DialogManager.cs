/*
 * Static dispatch point for three kinds of dialog. The UI layer assigns one action per kind, and
 * each ShowDialog overload picks the action that matches its argument type. The argument classes
 * carry the dialog text and the callbacks the UI invokes when a button is clicked.
 */
using System;
using JetBrains.Annotations;
using com.VelteRel.Dialogs;

namespace com.VelteRel.Dialogs
{
    public static class DialogManager
    {
        public static Action<IMessageDialogArg> MessageDialogAction;
        
        public static Action<IYesNoDialogArg> YesNoDialogAction;

        public static Action<IUpdateRequiredDialogArg> UpdateRequiredDialogAction;
        
        public static void ShowDialog([NotNull] IMessageDialogArg arg)
        {
            if(arg == null)
                throw new ArgumentNullException("arg");
            
            // Showing a dialog before the UI has assigned its action throws rather than being
            // ignored; the click methods below, by contrast, skip a missing callback silently.
            if(MessageDialogAction==null)
                throw new InvalidOperationException("MessageDialogAction is null.");
            
            MessageDialogAction(arg);
        }
    
        public static void ShowDialog([NotNull] IYesNoDialogArg arg)
        {
            if(arg==null)
                throw new ArgumentNullException("arg");
            
            if(YesNoDialogAction==null)
                throw new InvalidOperationException("YesNoDialogAction is null.");
            
            YesNoDialogAction(arg);
        }

        public static void ShowDialog([NotNull] IUpdateRequiredDialogArg arg)
        {
            if(arg==null)
                throw new ArgumentNullException("arg");
            
            if(UpdateRequiredDialogAction==null)
                throw new InvalidOperationException("UpdateRequiredDialogAction is null.");
            
            UpdateRequiredDialogAction(arg);
        }

    }

   public class MessageDialogArg : IMessageDialogArg
   {
       public string Message { get; set; }

       public string Title { get; set; }
       public string LabelOk { get; set; }

	   /// <summary>
	   /// A public field rather than a property; while it is null, OkClicked does nothing.
	   /// </summary>
	   public Action ActionOk;

       /// <summary>
       /// Virtual, so a subclass can change what the OK button does.
       /// </summary>
       public virtual void OkClicked()
       {
           if (ActionOk != null) 
               ActionOk();
       }
   }
   
   public class YesNoDialogArg : IYesNoDialogArg
   {
       public Action ActionYes;
       public Action ActionNo;
       public string LabelYes { get; set; }
       public string LabelNo { get; set; }
       public string Message { get; set; }
       public string Title { get; set; }
       /// <summary>
       /// Each click method runs its action only if one was assigned.
       /// </summary>
       public void YesClicked()
       {
    	   if(ActionYes!=null) ActionYes();
       }

       public void NoClicked()
       {
    	   if(ActionNo!=null) ActionNo();
       }
   }
   
   /// <summary>
   /// Carries only the update callback, with no message or title.
   /// </summary>
   public class UpdateRequiredDialogArg : IUpdateRequiredDialogArg
   {
       public Action UpdateClickedAction;

       public void UpdateClicked()
       {
           if (UpdateClickedAction != null)
               UpdateClickedAction();
       }
   }
}
