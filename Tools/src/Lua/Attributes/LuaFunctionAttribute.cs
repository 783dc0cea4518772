using System;

namespace Tools.Lua.Attributes
{
    /// <summary>
    /// Marks a method for RegisterLuaFunctions. Parameter descriptions pair with the method's
    /// parameters by position. When any are given, their count must equal the method's parameter
    /// count, or the method is neither described nor registered.
    /// </summary>
    public sealed class LuaFunctionAttribute : Attribute
    {
        private string _FunctionName;
        private string _FunctionDoc;
        private string[] _FunctionParameters = null;

        /// <summary>
        /// Apply this attribute to a method to property generate corresponding LuaFunctionDescriptor instance
        /// </summary>
        /// <param name="strFuncName">Name of the function</param>
        /// <param name="strFuncDoc">Description of the function</param>
        /// <param name="strParamDocs">Descriptions of the function parameters</param>
        public LuaFunctionAttribute(string strFuncName, string strFuncDoc, params string[] strParamDocs)
        {
            _FunctionName = strFuncName;
            _FunctionDoc = strFuncDoc;
            _FunctionParameters = strParamDocs;
        }

        /// <summary>
        /// Apply this attribute to a method to property generate corresponding LuaFunctionDescriptor instance
        /// </summary>
        /// <param name="strFuncName">Name of the function</param>
        /// <param name="strFuncDoc">Description of the function</param>
        public LuaFunctionAttribute(string strFuncName, string strFuncDoc)
        {
            _FunctionName = strFuncName;
            // Leaves the parameter descriptions null. RegisterLuaFunctions reads null as an empty
            // description for every parameter, whatever the parameter count.
            _FunctionDoc = strFuncDoc;
        }

        /// <summary>
        /// Name of the function
        /// </summary>
        public string FunctionName
        {
            get { return _FunctionName; }
        }

        /// <summary>
        /// Description of the function
        /// </summary>
        public string FunctionInfo
        {
            get { return _FunctionDoc; }
        }

        /// <summary>
        /// Description of the function parameters
        /// </summary>
        public string[] FunctionParameters
        {
            get { return _FunctionParameters; }
        }
    }
}
