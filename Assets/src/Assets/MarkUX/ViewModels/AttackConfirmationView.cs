/*
 * Stores the ClientBase handed to SetData, and both the confirm and cancel handlers simply close
 * the current view through the shared ViewManager instance.
 */
namespace Assets.MarkUX.ViewModels
{
    using Script.Game.Managers;
    using Rivality.Shared.Globals;
    using Script.Game.Entities;
    using Rivality.Shared.Models.Shared;

    public class AttackConfirmationView : CustomView
    {
        /// <summary>
        /// Set only by SetData; stays null when null data is passed.
        /// </summary>
        private ClientBase _clientBase;

        public AttackConfirmationView()
        {
        }

        public override void SetData(object data)
        {
            // Data must be a ClientBase or null. Any other type throws InvalidCastException.
            _clientBase = (ClientBase)data;
        }

        public void ConfirmAttack()
        {
            ViewManager.Instance.CloseView();
        }

        public void CancelAttack()
        {
            ViewManager.Instance.CloseView();
        }

    }
}
