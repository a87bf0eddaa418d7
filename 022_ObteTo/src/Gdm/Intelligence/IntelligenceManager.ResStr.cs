/*
 * Assigns fixed numeric identifiers to the rule package and rule selection messages.
 */
using System;
	
namespace ObteTo.Gdm.Intelligence {
	///<summary>Int String Id definitions</summary>
	internal enum GiqMsg {
        NewRulePackage = 103301,
        EditRulePackage = 103302,
        GetRulePackages = 103303,
        SelectRule = 103304,
    }
}
