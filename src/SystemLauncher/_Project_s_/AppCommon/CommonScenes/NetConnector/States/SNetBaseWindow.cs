using org.ElvoMex.Core.FiniteStateMachine;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
    /// <summary>
    /// Базовое состояние FSM окна подключения к сети.
    /// </summary>
    public abstract class SNetBaseWindow : FSMState
    {
        /// <summary>
        /// Имя окна.
        /// </summary>
        public abstract string WindowName { get; }
        
        /// <summary>
        /// Конструктор состояния.
        /// </summary>
        public SNetBaseWindow()
        {
            AddEnter(OpenWindow);
            AddExit(CloseWindow);
        }

        protected void OpenWindow()
        {
            Model.Set(WindowName, true);
        }
        
        protected void CloseWindow()
        {
            Model.Set(WindowName, false);
        }
    }
}
