/*
 * Operator list view with parameterless delete, add and update events, the selection read through
 * GetSelectedOperatorName, and a display of supplied names.
 */
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames
{
    interface IOperatorView
    {
        event EventDelegate DeleteOperatorSelected;
        event EventDelegate AddOperatorSelected;
        event EventDelegate UpdateOperatorSelected;
        string GetSelectedOperatorName();
        void SetOperatorNameList(List<string> list);
    }
}
