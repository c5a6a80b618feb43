/*
 * Holds each track's id, a string-table id for its name and a picture name. TrackName resolves
 * through i18n on every read, while TrackPic returns the stored string. TrackInfoData lists six
 * tracks, ids 0 to 5.
 */
using UnityEngine;

public class TrackInfo
{
	private int mId;
	private int mNameStringId;
	private string mTrackPic;

	public TrackInfo(int id, int nameStringId, string trackPic)
	{
		this.mId = id;
		this.mNameStringId = nameStringId;
		this.mTrackPic = trackPic;
	}

	public string TrackName
	{
		get { return i18n.GetString(mNameStringId); }
	}

	public string TrackPic
	{
		get { return mTrackPic; }
	}
}

public class TrackInfoData
{
	public static readonly TrackInfo[] datas = new TrackInfo[] {
		new TrackInfo(0, 740, "Track_Harbour"),
		new TrackInfo(1, 741, "Track_Canyon"),
		new TrackInfo(2, 742, "Track_OldTown"),
		new TrackInfo(3, 743, "Track_Mountain"),
		new TrackInfo(4, 744, "Track_Coast"),
		new TrackInfo(5, 745, "Track_Downtown"),
	};
}
