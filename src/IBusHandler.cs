/*
 * Declares per-type handlers that take an event and return bool, plus dispatch and clearing.
 */
using System;

public interface IBusHandler
{
	void RegisterHandler<T>(Func<T, bool> handler);
	void UnregisterHandler<T>(Func<T, bool> handler);
	bool OnHandle<T>(T theEvent);
	void ClearHandler<T>();
	void ClearHandlerAll();
}
