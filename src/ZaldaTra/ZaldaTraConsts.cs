/*
 * Numeric codes for the ZaldaTra listener: statuses, command identifiers and error codes. Every
 * member has an explicit number, so reordering the members never changes a value, and each enum
 * groups its codes by numeric range.
 */
namespace ZaldaTra
{
    /// <summary>
    /// Statuses fall into ranges: 0 and 1 are plain success or failure, 10 to 12 are login, 20 to
    /// 26 are app and service notices, and 30 to 37 are cheat-detection and tamper results.
    /// </summary>
    public enum ZaldaTraStatus
    {
        // 처리가 성공적으로 완료되었습니다.
        ZALDATRA_LISTENER_STAT_SUCCESS = 0,

        // 처리가 실패되었습니다.
        ZALDATRA_LISTENER_STAT_FAILURE = 1,

        // 로그인이 취소되었습니다.
        ZALDATRA_LISTENER_STAT_LOGIN_CANCEL = 10,

        // 계정이 변경되었습니다.
        ZALDATRA_LISTENER_STAT_UPDATED_LOGIN_INFO = 11,

        // 유효하지 않은 로그인 상태입니다.
        ZALDATRA_LISTENER_STAT_INVALID_LOGIN_STATE = 12,

        // 퍼블리셔가 앱 정보를 갱신할 것을 알려옵니다.
        ZALDATRA_LISTENER_STAT_REFRESH_APP_INFO = 20,

        // 서비스 점검중입니다.
        ZALDATRA_LISTENER_STAT_MAINTENANCE = 21,

        // 강제 업데이트가 필요합니다.
        ZALDATRA_LISTENER_STAT_FORCE_UPDATE = 22,

        // 인게임 호출 & 푸시메시지 & 푸시팝업이 끝나고 호출됨
        ZALDATRA_LISTENER_STAT_FINISH_SHOW_NOTIFICATIONS = 23,

        // 지원하지 않는 랜 ID로 요청되었다 - 리소스를 확인해주세요
        ZALDATRA_LISTENER_STAT_UNSUPPORTED_LAN_APP_ID = 24,

        // 메인 Activity를 background 상태로 변경시킴 android only
        ZALDATRA_LISTENER_STAT_MOVE_TASK_TO_BACK = 25,

        // 화이트 리스트 유저임
        ZALDATRA_LISTENER_STAT_WHITE_LIST_USER = 26,

        // 치팅탐지라이브러리 초기화후 치팅사용자 미검출
        ZALDATRA_LISTENER_STAT_NOT_DETECT_CHEATING = 30,

        // 치팅탐지라이브러리 초기화후 루팅 사용자 검출
        ZALDATRA_LISTENER_STAT_DETECT_ROOTING = 31,

        // 치팅탐지라이브러리 초기화후 치팅 사용자 검출
        ZALDATRA_LISTENER_STAT_DETECT_CHEATING = 32,

        // 치팅탐지라이브러리 로그활용 동의 실패
        ZALDATRA_LISTENER_STAT_USER_DISAGREE_GETTING_LOG = 33,

        // 치팅탐지라이브러리 로그활용 동의
        ZALDATRA_LISTENER_STAT_USER_AGREE_GETTING_LOG = 34,

        // 치팅탐지라이브러리 초기화 실패
        ZALDATRA_LISTENER_STAT_LITMUS_INIT_FAIL = 35,

        // 앱 변조 검출됨
        ZALDATRA_LISTENER_STAT_DETECT_APP_MODIFICATION = 36,

        /// <summary>
        /// This is the only status with no description; its value 37 follows 36 in the detection
        /// range.
        /// </summary>
        ZALDATRA_LISTENER_STAT_DETECT_BLUESTACKS = 37
    }

    /// <summary>
    /// Commands are spaced by area: 10 and 11 for init, 100 to 102 for login and auth data, then
    /// 200, 300 and 400 for litmus, lan and billing.
    /// </summary>
    public enum ZaldaTraCommand
    {
        ZALDATRA_LISTENER_COMMAND_INIT = 10,
        ZALDATRA_LISTENER_COMMAND_INTERNAL_CHECK = 11,
        ZALDATRA_LISTENER_COMMAND_LOGIN = 100,
        ZALDATRA_LISTENER_COMMAND_LEAD_LINE_LOGIN = 101,
        ZALDATRA_LISTENER_COMMAND_DEL_AUTH_INFO = 102,
        ZALDATRA_LISTENER_COMMAND_LITMUS = 200,
        ZALDATRA_LISTENER_COMMAND_LAN = 300,
        ZALDATRA_LISTENER_COMMAND_BILLING = 400
    }

    /// <summary>
    /// In the purchase errors the hundreds digit gives the stage: 1xx request, 2xx reservation, 3xx
    /// store and 4xx verification. Within a stage, 91, 92, 93 and 99 mark network, server,
    /// authorization and unexpected failures; for example, 291 is a reservation network failure.
    /// </summary>
    public enum ZaldaTraError
    {
        //구매 요청 단계에서 오류
        ZALDATRA_ERROR_PURCHASE_INVALID_PARAMETER = 101,                 //오류 : 잘못된 구매요청 파라미터
        ZALDATRA_ERROR_PURCHASE_ALREADY_IN_PROGRESS = 102,               //재시도 요구 : 구매가 이미 진행중
        ZALDATRA_ERROR_PURCHASE_CAN_NOT_USE_MARKET = 121,                //재시도 요구 : 통신환경이 불안정
        ZALDATRA_ERROR_PURCHASE_NETWORK_ERROR = 191,                     //재시도 요구 : 네트웍 오류
        ZALDATRA_ERROR_PURCHASE_UNKNOWN = 199,                           //재시도 요구 : unkonwn 오류

        //구매 예약 단계
        ZALDATRA_ERROR_PURCHASE_RESERVATION_FAIL = 201,                  //재시도 요구 : 구매예약 실패
        ZALDATRA_ERROR_PURCHASE_RESERVATION_REFUSAL = 202,               //재시도 요구 : 구매예약 거절(ZaldaTra에서 거부당함)
        ZALDATRA_ERROR_PURCHASE_RESERVATION_NETWORK = 291,               //재시도 요구 : 구매예약 네트웍 실패
        ZALDATRA_ERROR_PURCHASE_RESERVATION_SERVER = 292,                //재시도 요구 : 구매예약 서버 실패
        ZALDATRA_ERROR_PURCHASE_RESERVATION_AUTHORIZATION = 293,         //재시도 요구 : 구매예약 인증 실패
        ZALDATRA_ERROR_PURCHASE_RESERVATION_UNEXPECTED_RESPONSE = 299,   //재시도 요구 : 구매예약 알지못한 에러

        //구매
        ZALDATRA_ERROR_PURCHASE_APP_STORE_FAIL = 301,                    //재시도 요구 : app store 실패
        ZALDATRA_ERROR_PURCHASE_APP_STORE_CANCEL = 302,                  //재시도 요구 : app store 취소
        ZALDATRA_ERROR_PURCHASE_APP_STORE_UNEXPECTED_RESPONSE = 399,     //재시도 요구: app Store unkown 오류

        //구매 확인 단계
        ZALDATRA_ERROR_PURCHASE_VERIFICATION_FAIL = 401,                 //구매확인 실패
        ZALDATRA_ERROR_PURCHASE_VERIFICATION_REFUSAL = 402,              //구매확인 거절(ZaldaTra에서 거부당함)
        ZALDATRA_ERROR_PURCHASE_VERIFICATION_NETWORK = 491,              //구매확인 네트웍 실패
        ZALDATRA_ERROR_PURCHASE_VERIFICATION_SERVER = 492,               //구매확인 서버 실패
        ZALDATRA_ERROR_PURCHASE_VERIFICATION_AUTHORIZATION = 493,        //구매확인 인증 실패
        ZALDATRA_ERROR_PURCHASE_VERIFICATION_UNEXPECTED_RESPONSE = 499,  //구매확인 알지못한 에러

        /// <summary>
        /// The six-digit codes sit far above the purchase codes and are grouped by area: internal
        /// and init, purchase, lan, litmus, login, then other services.
        /// </summary>
        ZALDATRA_ERROR_INTERNAL = 131072,                                //internal error
        ZALDATRA_ERROR_INIT = 131088,                                    //ZaldaTra 초기화가 되지 않음.
        ZALDATRA_ERROR_INVALID_PARAM = 131089,                           //유효하지 않은 파라미터
        ZALDATRA_ERROR_NOT_FOUND_GAME_TOKEN = 131094,                    //GameToken is null

        /// <summary>
        /// The prefixes of the existing comments tell the caller how to react: retry for most
        /// codes, ignore for the whitelist and litmus cases. Codes without a prefix give no such
        /// hint.
        /// </summary>
        ZALDATRA_ERROR_PREPAREPURCHASE_LITMUS = 131136,                  //재시도 요구 : 구매전 보안 검증 실패
        ZALDATRA_ERROR_PURCHASE = 131152,                                //재시도 요구 : 구매 실패
        ZALDATRA_ERROR_LAN = 131168,                                     //재시도 요구 : 랜서버에서 실패가 발생
        ZALDATRA_ERROR_LAN_NETWORK_FAIL = 131169,                        //재시도 요구 : 랜네트웍오류 - 네트웍 상태를 확인해주시기 바랍니다.
        ZALDATRA_ERROR_LAN_WHITELIST = 131170,                           //무시됨 : 화이트 유저로 등록된 사용자
        ZALDATRA_ERROR_LITMUS = 131184,                                  //무시됨 : 리트머스 초기화 실패
        ZALDATRA_ERROR_LITMUS_DISAGREE_GETTING_LOG = 131185,             //무시됨 : 리트머스 인게임 로그동의 미획득
        ZALDATRA_ERROR_LOGIN = 131200,                                   //재시도 요구 : 로그인 실패
        ZALDATRA_ERROR_LOGIN_LITMUS = 131201,                            //재시도 요구 : 리트머스 초기화 실패.
        ZALDATRA_ERROR_LOGIN_LITMUS_DISAGREE_GETTING_LOG = 131202,       //재시도 요구 : 리트머스 인게임 로그동의 미획득
        /// <summary>
        /// The lead-line login codes and the expired-token code have no description in the enum.
        /// </summary>
        ZALDATRA_ERROR_LEAD_LINE_LOGIN = 131203,
        ZALDATRA_ERROR_LEAD_LINE_LOGIN_1 = 131216,
        ZALDATRA_ERROR_LEAD_LINE_LOGIN_2 = 131217,
        ZALDATRA_ERROR_NELO = 131328,                                    //넬로 초기화 실패
        ZALDATRA_ERROR_GET_UESR_DEFAULT_DATA = 131344,                   //UesrDefaultData를 읽지 못함
        ZALDATRA_ERROR_EXPIRED_ACCESS_TOKEN = 131584,

        /// <summary>
        /// These LINE codes reuse 100 to 103, so 101 and 102 are equal to
        /// PURCHASE_INVALID_PARAMETER and PURCHASE_ALREADY_IN_PROGRESS. A comparison cannot tell
        /// them apart, a switch cannot list both names as cases, and ToString on such a value may
        /// return either name.
        /// </summary>
        ZALDATRA_ERROR_LINE_NOT_FOUND_ACCESS_TOKEN = 100,                // 텍스트 전송시 access token 정보를 찾을 수 없을 때
        ZALDATRA_ERROR_LINE_SERVER_ERROR = 101,                          // 서버 원인으로 인한 에러
        ZALDATRA_ERROR_LINE_ILLEGAL_RESPONSE = 102,                      // 응답값을 Unity 타입으로 바꾸는 중 처리할 수 없는 경우
        ZALDATRA_ERROR_LINE_NOT_FOUND_URL_TYPE = 103,                    // 텍스트 전송시 공유 타입과 URL을 지정하지 않은 경우
        /// <summary>
        /// This is the only negative value; any unknown LINE failure maps here.
        /// </summary>
        ZALDATRA_ERROR_LINE_UNKNOWN = -1                                 // 알수없는 에러
    }
}
