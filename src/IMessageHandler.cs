/*
 * Two Handle overloads; BattleMessage-typed arguments bind to the specific one at compile time.
 */
using Mineria.Data;

public interface IMessageHandler
{
	void Handle (object message);
	void Handle (BattleMessage message);
}
