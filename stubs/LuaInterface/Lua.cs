// Stand-in for LuaInterface, which no registry serves here: its one class that the code calls,
// handing on to NLua (LuaInterface's successor), whose Lua already has RegisterFunction and DoString.
namespace LuaInterface
{
    public class Lua : NLua.Lua
    {
    }
}
