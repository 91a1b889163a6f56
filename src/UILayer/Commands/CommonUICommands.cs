/*
 * Static helpers for the UI: one asks whether to save unsaved changes, the other resets the whole
 * application state.
 */
using GalreLia.ModelLayer;
using System.Windows;
using GalreLia.Utilities;
using GalreLia.UILayer.Components;

namespace GalreLia.UILayer.Commands {
    public class CommonUICommands {

        /// <summary>
        /// Returns true when the caller may go on. Nothing dirty, a successful save, choosing No or
        /// choosing OK after a failed save all give true. No clears the dirty flag without saving.
        /// Cancel on either dialog gives false.
        /// </summary>
        public static bool CheckForDirtyAndSave() {
            if (!BaseObject.SomethingIsDirty) {
                return true;
            }
            MessageBoxResult res=MessageBox.Show(TranslationManager.Translate("COMUICMDNotSavedQuestion"),TranslationManager.Translate("COMUICMDNotSavedQuestionTitle"),
                                                 MessageBoxButton.YesNoCancel,MessageBoxImage.Question,MessageBoxResult.Yes);
            if (res==MessageBoxResult.Yes) {
                ModelLayer.Commands.SaveAllCmd cmd=new ModelLayer.Commands.SaveAllCmd();
                if (!cmd.execute()) {
                    MessageBoxResult res2=MessageBox.Show(TranslationManager.Translate("COMUICMDSaveError"),TranslationManager.Translate("COMUICMDSaveErrorTitle"),
                                                          MessageBoxButton.OKCancel,MessageBoxImage.Exclamation,MessageBoxResult.Cancel);
                    return res2==MessageBoxResult.OK;
                }
            } else if (res==MessageBoxResult.No) {
                BaseObject.SomethingIsDirty=false;
                return true;
            } else if (res==MessageBoxResult.Cancel) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Navigation is reset before the object pool reinitializes, and home is shown only after
        /// that. Each view step is skipped when no view manager is registered.
        /// </summary>
        public static void ResetApplication() {
            if (ViewManagerInstance.Get != null) {
                ViewManagerInstance.Get.ResetNavigation();
            }
            ObjectPool.Instance().Reinit();
            if (ViewManagerInstance.Get != null) {
                ViewManagerInstance.Get.NavigateToHomeView();
            }
        }


    }
}
