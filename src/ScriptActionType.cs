/*
 * Commands a script line can start with; script files store each by its member name, so renaming a
 * member changes the file format.
 */
namespace Web_MassUpdater_Tool
{
    public enum ScriptActionType
    {
        DEFINE,
        URL,
        LOG,
        WAIT_MS,
        WAIT_CLICKABLE,
        WAIT_VISIBLE,
        WAIT_INVISIBLE,
        INPUT,
        CLICK,
        VERIFY_LOGIN,
        VERIFY_LOGIN_FAIL_IF_VISIBLE,
        GET_VALUE_CREATE_COLUMN,
        IF_VISIBLE,
        END_IF,
        VERIFY_COMPLETE
    }
}
