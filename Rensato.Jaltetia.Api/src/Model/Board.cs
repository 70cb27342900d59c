using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// I/O board attached to a controller.
    /// </summary>
    public class Board : JaltetiaBase
    {
        #region Overrides

        /// <summary>
        /// URI를 리턴한다.
        /// </summary>
        public override string Uri
        {
            // Resolves to "system/boards/". RESOURCE_URI is an instance field initialised before
            // any constructor runs, so it is always set.
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        /// <summary>
        /// 배치파일에서 사용할 고유키 리턴
        /// </summary>
        public override string Key
        {
            // The key is the board id alone; boardNo is the number within the controller.
            get { return id.ToString(); }
        }

        #endregion Overrides


        /// <summary>
        /// 고유번호
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 이름
        /// </summary>
        public string name { get; set; }


        /// <summary>
        /// 설명
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Controller Id
        /// </summary>
        public int controllerId { get; set; }

        /// <summary>
        /// Gets or sets the name of the controller.
        /// </summary>
        /// <value>
        /// The name of the controller.
        /// </value>
        public string controllerName { get; set; }

        /// <summary>
        /// Gets or sets the controller io port.
        /// </summary>
        /// <value>
        /// The controller io port.
        /// </value>
        public int controllerIOPort { get; set; }

        /// <summary>
        /// Board Number
        /// </summary>
        public int boardNo { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// Activation State
        /// true 1, false 0
        /// </summary>
        public int active { get; set; }

        /// <summary>
        /// 도어 갯수
        /// </summary>
        public int doorCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [enable degraded mode].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable degraded mode]; otherwise, <c>false</c>.
        /// </value>
        public bool enableDegradedMode { get; set; }

        /// <summary>
        /// Gets or sets the login identifier.
        /// </summary>
        /// <value>
        /// The login identifier.
        /// </value>
        public string loginId { get; set; }

        /// <summary>
        /// Gets or sets the login password.
        /// </summary>
        /// <value>
        /// The login password.
        /// </value>
        public string loginPassword { get; set; }


        private readonly string RESOURCE_URI = "boards/";
        /// <summary>
        /// Field defaults only; nothing is set here.
        /// </summary>
        public Board()
        {

        }
    }
}
