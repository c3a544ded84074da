/*
 * Places one level's marker on a side-map item and links it to a photo box. SetLevelPoint
 * positions the star from a per-chapter x table and sets the photo row step. SetPhoto positions
 * and fills the photo box. When the box holds photos, SetPhoto aims and sizes a dotted line from
 * the star and picks sprites for the player or a friend; otherwise it hides all three parts. Call
 * SetLevelPoint first, because SetPhoto reads the star position, the row step and the line offset
 * that it sets.
 */
using UnityEngine;

public class SideMapLevelPoint : MonoBehaviour {

	#region member variables
	public UISprite _starMark = null;    
	public UISprite _connectLine = null;
	public SideMapPhotoBox _photoBox = null;

	/// <summary>
	/// Star x for each level in a chapter: 20 entries for chapter 0 and 15 for any other chapter,
	/// so level must be in range.
	/// </summary>
	private float[] _level20_x = { 36.0f, 25.0f, 17.0f, 15.0f, 14.0f, 14.0f, 15.0f, 20.0f, 29.0f, 41.0f, 53.0f, 63.0f, 72.0f, 76.0f, 79.0f, 79.0f, 78.0f, 75.0f, 67.0f, 62.0f };
	private float[] _level15_x = { 38.0f, 25.0f, 17.0f, 15.0f, 16.0f, 22.0f, 30.0f, 43.0f, 60.0f, 70.0f, 75.0f, 77.0f, 73.0f, 68.0f, 55.0f };

	private float _photoYOffset = 0.0f;
	#endregion

	#region Unity lifecycle

	private void OnDestroy()
	{
		_starMark = null;
		_connectLine = null;
		_photoBox = null;
	}

	#endregion

	#region public functions

	public void RemoveAll()
	{
		if (_photoBox != null)
		{
			_photoBox.RemoveAll();
		}
	}

	public void SetLevelPoint(int chapter, int level, float y)
	{
		_starMark.gameObject.transform.localPosition = new Vector3(((chapter == 0) ? _level20_x[level] : _level15_x[level]), y, 0.0f);

		_connectLine.transform.localPosition = new Vector3(10.0f, 2.0f, 0.0f);
		// Vertical step between stacked photo rows.
		_photoYOffset = (chapter == 0) ? 17 : 22;
		_starMark.ParentHasChanged();
		_connectLine.ParentHasChanged();
	}

	public void SetPhoto(int level, int index, bool isMyPos = false)
	{
		if (_photoBox == null)
		{
			return;
		}

		// An odd index goes to the left column at x -37 and an even one to the right at 139; y
		// rises by one step every two indexes. Example: chapter 0 with index 3 is on the left at y
		// -88 + 17 = -71.
		bool isLeft = index % 2 == 1;
		float leftPhotoX = (index % 2 == 1) ? -37 : 139;
		float leftPhotoY = -88 + (_photoYOffset * (index / 2));

		_photoBox.gameObject.transform.localPosition = new Vector3((leftPhotoX), leftPhotoY, 0.0f);

		_photoBox.SetPhoto(level, isMyPos, isLeft, index);

		if (_photoBox._lstPhoto.Count > 0)
		{
			var starPos = _starMark.gameObject.transform.localPosition;
			var angle = (float)getAngle(starPos.x, starPos.y, leftPhotoX, leftPhotoY);
			// The angle uses the box position, while the length runs to the box x shifted by 40
			// (plus on the left, minus on the right).
			var distance = (int)getDistance(starPos.x, starPos.y, isLeft ? (leftPhotoX + 40) : (leftPhotoX - 40), leftPhotoY);

			_connectLine.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));

			var connectPos = _connectLine.transform.localPosition;
			// Mirrors the x of 10 set by SetLevelPoint to -10 for left boxes; a second left call
			// without that reset flips it back.
			connectPos.x = isLeft ? -(connectPos.x) : connectPos.x;
			_connectLine.transform.localPosition = connectPos;

			_connectLine.SetDimensions(distance, 4);
			_connectLine.spriteName = isMyPos ? "stagesign_me_dotline" : "stagesign_friend_dotline";
			_connectLine.gameObject.SetActive(true);

			_starMark.spriteName = isMyPos ? "stagesign_me_dot" : "stagesign_friend_dot";
			_starMark.gameObject.SetActive(true);

			_photoBox.gameObject.SetActive(true);
		}
		else
		{
			_connectLine.gameObject.SetActive(false);
			_starMark.gameObject.SetActive(false);
			_photoBox.gameObject.SetActive(false);
		}
	}

	#endregion

	private double getAngle(float x1, float y1, float x2, float y2)
    {
		var diffX = x2 - x1;
		var diffY = y2 - y1;

		// Atan2(dx, dy) measures from the +y axis, and 90 minus it in degrees gives the z rotation
		// from +x. For example, dx 10, dy 0 gives 0, and dx 0, dy 10 gives 90.
		var radius = Mathf.Atan2(diffX, diffY);
		var angle = (90 - (radius * 180.0 / Mathf.PI));

		return angle;
    }

    private double getDistance(float x1, float y1, float x2, float y2)
    {
        // Plain Euclidean distance; the caller truncates it to an int for the line width.
        var distance = Mathf.Sqrt(Mathf.Pow(x1 - x2, 2) + Mathf.Pow(y1 - y2, 2));
        return distance;
    }
}
