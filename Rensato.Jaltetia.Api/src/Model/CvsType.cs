namespace Rensato.Jaltetia.Api.Model
{
    using System;

    /// <summary>
    /// Card size standard for a badge design; cvsId is the key that CardDesign.cvsId refers to.
    /// </summary>
    public class CvsType : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "cvstypes/";

        public CvsType()
        {
        }

        public override string Uri => CARDDESIGN_URL + RESOURCE_URI;

        //cvsType 별칭
        public int cvsId { get; set; }
        //Cams에서 정의한 카드규격 명칭
        public string cvsStdName { get; set; }
        //표준 가로길이
        public int cvsStdWidth { get; set; }
        //표준 높이 길이
        public int cvsStdHeight { get; set; }
        //Workspace 가로길이
        public int cvsPageWidth { get; set; }
        //Workspace 높이 길이
        public int cvsPageHeight { get; set; }
        //명함류, 카드류
        public string cvsType { get; set; }
        //Workspace 사용여백 (Left)
        public int leftMargin { get; set; }
        //Workspace 사용여백 (Top)
        public int topMargin { get; set; }
        //Workspace 사용여백 (Right)
        public int rightMargin { get; set; }
        //Workspace 사용여백 (Bottom)
        public int bottomMargin { get; set; }
        //Workspace 배치 row 갯수
        public int rCount { get; set; }
        //Workspace 배치 col 갯수
        public int cCount { get; set; }

        public override string Key => cvsId.ToString();
    }
}
