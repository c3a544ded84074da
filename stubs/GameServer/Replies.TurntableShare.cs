// Stand-in for the game's server: the turntable's share. A share the client reports is recorded as today's on the
// account's record, which finishes the turntable's share task; the reply carries that task as it now stands.
using RENVIVIA;

public partial class Replies
{
	IMessage[] REQ_ShareTurnTableActivity(REQ_ShareTurnTableActivity req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		record.turnTableShareDay = Today();
		RES_ShareTurnTableActivity res = new RES_ShareTurnTableActivity { nUserNo = user.userNo, turnTableId = TurnTableId, period = req.period };
		res.turnTableTask = TurnTask(record, TurnTableConstants.SHARE_TURN_TABLE_TASK_ID - 1);
		return new IMessage[] { res };
	}
}
