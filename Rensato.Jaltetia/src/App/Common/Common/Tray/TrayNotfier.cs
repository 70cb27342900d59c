using System;

using System.Threading;

namespace Rensato.Jaltetia.App.Common.Common.Tray
{
    /// <summary>
    /// 시스템 알림영역에 손풍선 도움말을 보여준다.
    /// </summary>
    public class TrayNotfier : IDisposable
    {
        /// <summary>
        /// 손풍선 도움말 종류
        /// </summary>
        NotificationType type = NotificationType.ALARM;
        /// <summary>
        /// Zero is the event number used when the caller passes none.
        /// </summary>
        long eventId = 0;
        private DateTime eventTime;
        private string deviceName;

        int timeout = 10; //초

        string title;
        string notice;
        PopupNotifier popup = null;

        /// <summary>
        /// 손풍선 도움말을 클릭할때 발생하는 이벤트
        /// </summary>
        public event EventHandler NoticeClick = null;

        public event EventHandler NoticeClose = null;

        /// <param name="type">손풍선 도움말 종류</param>
        /// <param name="title">제목</param>
        /// <param name="notice">내용</param>
        public TrayNotfier(NotificationType type, string title, string notice)
            : this(type, title, notice, 0) { }

        /// <summary>
        /// 손풍선 도움말 생성자
        /// </summary>
        /// <param name="type">손풍선 도움말 종류</param>
        /// <param name="title">제목</param>
        /// <param name="notice">내용</param>
        /// <param name="eventId"> 연계시스템에서 수신된 이벤트 번호</param>
        public TrayNotfier(NotificationType type, string title, string notice, long eventId)
        {
            this.type = type;
            this.title = title;
            this.notice = notice;
            this.eventId = eventId;
        }

        /// <summary>
        /// 손풍선 도움말 생성자 with params
        /// </summary>
        /// <param name="type">손풍선 도움말 종류</param>
        /// <param name="title">제목</param>
        /// <param name="notice">내용</param>
        /// <param name="eventId"> 연계시스템에서 수신된 이벤트 번호</param>
        /// <param name="eventtime"> 이벤트 발생 시간</param>
        /// <param name="devicename"> 이벤트 발생 장비</param>
        public TrayNotfier(NotificationType type, string title, string notice, long eventId, DateTime eventtime, string devicename)
        {
            // Unlike the shorter constructors, this one also sets the event time and device name.
            // Otherwise they stay at DateTime.MinValue and null.
            this.type = type;
            this.title = title;
            this.notice = notice;
            this.eventId = eventId;
            eventTime = eventtime;
            deviceName = devicename;
        }

        /// <summary>
        /// 손풍선 도움말 종류
        /// </summary>
        public NotificationType Type { get => type; set => type = value; }

        /// <summary>
        /// 연계시스템에서 수신한 이벤트 번호
        /// </summary>
        public long EventId { get => eventId; set => eventId = value; }

        /// <summary>
        /// 손풍선 도움말 표시 시간(초)
        /// </summary>
        public int Timeout { get => timeout; set => timeout = value; }

        /// <summary>
        /// 손풍선 도움말 제목
        /// </summary>
        public string Title { get => title; set => title = value; }

        /// <summary>
        /// 손풍선 도움말 내용
        /// </summary>
        public string Notice { get => notice; set => notice = value; }

        /// <summary>
        /// 손풍선 도움말 시간
        /// </summary>
        public DateTime EventTime { get => eventTime; set => eventTime = value; }
        /// <summary>
        /// 손풍선 도움말 장비명
        /// </summary>
        public string DeviceName { get => deviceName; set => deviceName = value; }

        /// <summary>
        /// 손풍선 도움말 표시
        /// </summary>
        public void Show()
        {
            PreparePopup();
            popup.Popup();
        }


        private void PreparePopup()
        {
            // Each call builds a fresh popup; the previous one is hidden and disposed first.
            Hide();
            popup = new PopupNotifier();
            popup.Click += popup_Click;
            popup.Close += popup_Close;
            // Timeout is held in seconds and PopupNotifier.Delay takes milliseconds, so the
            // default 10 becomes 10000. A very large Timeout can overflow the int product and
            // wrap.
            popup.Delay = timeout * 1000; //내부적으로 상수를 millisec 단위로 표준화
            popup.TitleText = title;
            popup.ContentText = notice;
            popup.Scroll = true;

            // Any type other than ALARM falls back to the information image, so a new
            // NotificationType value never leaves Image unset.
            if (type == NotificationType.ALARM)
            {
                popup.Image = Properties.Resources.BallonAlarm;
            }
            else if (type == NotificationType.INFORMATION)
            {
                popup.Image = Properties.Resources.BallonInformation;
            }
            else
            {
                popup.Image = Properties.Resources.BallonInformation;
            }
        }

        private void popup_Close(object sender, EventArgs e)
        {
            try
            {
                // The null check keeps the close from throwing when nobody has subscribed. Handler
                // exceptions are written to the console and swallowed so they never reach the
                // popup.
                if (this.NoticeClose != null)
                {
                    NoticeClose(this, e);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void popup_Click(object sender, EventArgs e)
        {
            try
            {
                // The event is raised with this notifier as sender, so handlers can read EventId,
                // Title and the other event data without holding a reference.
                if (this.NoticeClick != null)
                {
                    NoticeClick(this, e);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 손풍선 도움말 숨김
        /// </summary>
        public void Hide()
        {
            // Hide before Show leaves popup null and does nothing; a second Hide does nothing either.
            if (popup != null)
            {
                popup.Hide();
                popup.Dispose();
                popup = null;
            }
        }

        public void Dispose()
        {
            Hide();
        }
    }
}
