/*
 * Builds a new abort or message-status exchange around the given param on each call and keeps no
 * state.
 */
namespace VeldaTec
{
    public class SystemService
    {
        public AbortExchange NewAbortExchange(AbortParam param)
        {
            return new AbortExchange(param);
        }
        public MessageStatusExchange NewMessageStatusExchange(MessageStatusParam param)
        {
            return new MessageStatusExchange(param);
        }
    }
}
