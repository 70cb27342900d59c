namespace Rensato.Jaltetia.App.Common.Action
{
    /// <summary>
    /// What a toolbar action is run for: the tool's key and the menu of the form it was clicked on.
    /// </summary>
    public class ActionArgs
    {
        public ActionArgs(string key, string menuId)
        {
            Key = key;
            MenuId = menuId;
        }

        public string Key { get; }

        public string MenuId { get; }
    }

    /// <summary>
    /// The result an action handler hands back.
    /// </summary>
    public class ActionResult
    {
    }

    /// <summary>
    /// Runs a form's tool handlers with the clicked tool's key.
    /// </summary>
    public static class ActionExcutor
    {
        public static void ExecuteAction(ActionHandler handler, string key)
        {
            handler(new ActionArgs(key, null));
        }

        public static ActionResult ExecuteAction(ActionHandlerHavingResult handler, string key, string menuId)
        {
            return handler(new ActionArgs(key, menuId));
        }
    }
}
