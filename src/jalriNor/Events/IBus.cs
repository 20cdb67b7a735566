/*
 * Declares a typed event bus: listeners per event type, immediate or delayed posting through a
 * MonoBehaviour, and clearing.
 */
using System;
using UnityEngine;

namespace jalriNor.Events
{
    public interface IBus
    {

        void Register<T>(System.Action<T> eventListener);

        void Unregister<T>(System.Action<T> eventListener);


        void Post<T>(T theEvent);

        void Post<T>(T theEvent, float delaySec, MonoBehaviour mono);

        void Clear<T>();



        void ClearAll();
    }
}
