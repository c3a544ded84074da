using RENVIVIA;

public class IOSApplyVersion {
  public delegate void resCallBack();
  /// <summary>
  /// Holds only one pending callback; a second request before the reply replaces the first.
  /// </summary>
  public static resCallBack curResCallBack;
  /// <summary>
  /// 버전을 체크하고, REQ함
  /// </summary>
  public static void REQApplyVersion(resCallBack _resCallback=null) {
    //발표와 심사용 url체크 시스템.
    curResCallBack = _resCallback;
    REQ_GetReviewVersionUrl msg = new REQ_GetReviewVersionUrl();
    msg.version = NetworkController.instance._clientVersion;

    NetworkController.instance.HttpAsyncCall(msg, true, false);
  }//REQApplyVersion

  /// <summary>
  /// REQ보낸후 응답받는곳. 심사라면, 
  /// </summary>
  public static void ApplyVersionRES(RES_GetReviewVersionUrl msg) {
    // An empty url keeps the current server; a non-empty one redirects all later calls, as during
    // store review.
    if(string.IsNullOrEmpty(msg.url) == false) {
      NetworkController.instance.serverUrl = msg.url;
    }

    // With a callback the chain stops here and the version status request is skipped.
    if(curResCallBack != null) {
      curResCallBack();
      curResCallBack = null;
      return;
    }

    REQVersionStatus();
  }//ApplyVersionRES

  /// <summary>
  /// 버전과 URL체크후, 버전은 유지한채, IOS 텐센트, 그이외의OS의 실제URL을 얻어옴.
  /// </summary>
  public static void REQVersionStatus() {
    REQ_GetVersionStatus msg = new REQ_GetVersionStatus();
    msg.version = NetworkController.instance._clientVersion;

    NetworkController.instance.HttpAsyncCall(msg, true, false);
  }//REQVersionStatus
}
