/*
 * Event signature with a sender and a OneParameter-wrapped argument, used by ProcessList.
 */
namespace ProcessManager2.Common
{
    public delegate void EventOneParameter<TSourceType, TParameterType>(TSourceType sender, OneParameter<TParameterType> theArgument);
}
