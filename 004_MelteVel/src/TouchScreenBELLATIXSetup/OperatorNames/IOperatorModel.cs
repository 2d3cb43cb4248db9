/*
 * Model contract that lists operator names and deletes one by name.
 */
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames
{
    interface IOperatorModel
    {
        List<string> GetOperatorList();
        void DeleteOperator(string operatorName);
    }
}
