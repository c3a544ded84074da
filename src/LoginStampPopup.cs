/*
 * Fills the login stamp board from a server status. It marks each day slot as past, today or
 * future, sets the bonus slot, and writes the event period text. Slot visuals are delegated to
 * LoginStampSlot.SetStampSlot.
 */
using System;

public class LoginStampPopup : LPCommonPopup
{
	public LoginStampSlot[] _loginStampSlot;

	public LoginStampSlot _bonusSlot;

	public UILabel _eventPeriod;

	public override void OnDestroy()
	{
		base.OnDestroy();
		for (int i = 0; i < _loginStampSlot.Length; i++)
		{
			_loginStampSlot[i] = null;
		}
		_bonusSlot = null;
		_eventPeriod = null;
	}

	public void InitPopup(RES_LoginStampStatus info)
	{
		bool flag = false;
		// Walks from the last day back to the first. Trailing unreceived days become FUTURE, the
		// latest received day becomes TODAY, and every earlier day is PAST whatever its flag.
		// Example: received flags [T, F, T, F] give PAST, PAST, TODAY, FUTURE. With none received,
		// all are FUTURE. Rewards past the slot array length are skipped.
		for (int num = info.stampRewords.Count - 1; num > -1; num--)
		{
			Logger.Log("info.stampRewords i = " + num + " info.stampRewords[i].isReceived = " + info.stampRewords[num].isReceived);
			if (num < _loginStampSlot.Length)
			{
				if (!flag)
				{
					if (!info.stampRewords[num].isReceived)
					{
						_loginStampSlot[num].SetStampSlot(info.stampRewords[num], STAMP_TYPE.FUTURE);
						continue;
					}
					flag = true;
					_loginStampSlot[num].SetStampSlot(info.stampRewords[num], STAMP_TYPE.TODAY);
				}
				else
				{
					_loginStampSlot[num].SetStampSlot(info.stampRewords[num], STAMP_TYPE.PAST);
				}
			}
		}
		// The bonus slot never gets TODAY, only FUTURE or PAST.
		_bonusSlot.SetStampSlot(info.bonusReward, (!info.bonusReward.isReceived) ? STAMP_TYPE.FUTURE : STAMP_TYPE.PAST);
		// Begin and end are millisecond offsets from the Unix epoch, shifted by TimeUtils.gzHour
		// hours, so the shown period uses that offset rather than UTC.
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddHours(TimeUtils.gzHour);
		DateTime dateTime2 = dateTime.AddMilliseconds(info.beginDate);
		DateTime dateTime3 = dateTime.AddMilliseconds(info.endDate);
		Logger.Log("info.beginDate = " + info.beginDate + " st = " + dateTime2);
		Logger.Log("info.beginDate = " + info.endDate + " et = " + dateTime3);
		_eventPeriod.text = dateTime2.ToString("MM.dd") + "~" + dateTime3.ToString("MM.dd HH:mm");
	}
}
