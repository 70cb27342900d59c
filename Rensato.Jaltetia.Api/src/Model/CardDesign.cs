namespace Rensato.Jaltetia.Api.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Badge design with a front and a back workspace, served under the card-design base URL.
    /// </summary>
    public class CardDesign : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "designs/";

        public CardDesign()
        {
        }

        public override string Uri => CARDDESIGN_URL + RESOURCE_URI;

        //카드디자인 아이디
        public int designId { get; set; }

        //카드디자인 명칭
        public string designName { get; set; }

        //회사번호
        public int cmpId { get; set; }

        //카드 타입 02 : 방문객
        public string userType { get; set; }

        //Grid Line YN
        public bool cvsGridLineYn { get; set; }

        //Grid Line Size
        public float cvsGridLineSize { get; set; }

        // 눈금자 YN
        public bool cvsRularsYn { get; set; }

        // 눈금자 단위(24Px, MM 등)
        public string cvsRularsUnit { get; set; }

        //07: 카드규격 코어 참조
        public string cvsType { get; set; }

        //cvsType 별칭
        public int cvsId { get; set; }

        //Canvas 가로길이
        public float cvsWidth { get; set; }

        //Canvas 높이 길이
        public float cvsHeight { get; set; }

        //Canvas 타입 Layout Background-color
        public string cvsWorkspace { get; set; }

        //Preview 앞부분 이미지
        public string prvFrontImg { get; set; }

        //Preview 앞부분 이미지 파일 사이즈
        public int prvFrontFileLen { get; set; }

        //Preview 앞부분 이미지 확장명
        public string prvFrontExt { get; set; }

        //Preview 뒷부분 이미지
        public string prvBackImg { get; set; }

        //Preview 뒷부분 이미지 파일 사이즈
        public int prvBackFileLen { get; set; }

        //Preview 뒷부분 이미지 확장명
        public string prvBackExt { get; set; }

        //설명
        public string description { get; set; }

        //등록자 ID
        public string regName { get; set; }

        //등록 일자
        public DateTime? regDate { get; set; }

        //수정 일자
        public DateTime? udtDate { get; set; }

        //수정자
        public string updateId { get; set; }

        // 앞부분
        public Workspace foreside { get; set; }

        // 뒷부분
        public Workspace backside { get; set; }


        public override string Key => designId.ToString();

        /// <summary>
        /// Adds up the objContentType codes of objects with type 04, 05 or 06 on both sides; blank
        /// codes count as 0. Example: codes "01" and "03" give 4.
        /// </summary>
        public int getDBYN()
        {
            var result = 0;

            if (foreside != null)
            {
                // Throws if foreside is set but objects is null.
                foreach (var cs in foreside.objects)
                {
                    // objType must not be null here, or Trim throws.
                    if (cs.objType.Trim() == "04" || cs.objType.Trim() == "05" || cs.objType.Trim() == "06")
                    {
                        if (cs.objContentType != null && cs.objContentType.Trim() != "")
                        {
                            // Throws FormatException on a non-numeric code; "00" adds 0.
                            result += Convert.ToInt32(cs.objContentType);
                        }
                    }
                }
            }
            if (backside != null)
            {
                foreach (var cs in backside.objects)
                {
                    if (cs.objType.Trim() == "04" || cs.objType.Trim() == "05" || cs.objType.Trim() == "06")
                    {
                        if (cs.objContentType != null && cs.objContentType.Trim() != "")
                        {
                            result += Convert.ToInt32(cs.objContentType);
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Counts the sides present: 0, 1 or 2, depending on which of foreside and backside are not
        /// null.
        /// </summary>
        public int getSides()
        {
            int result = 0;
            if (foreside != null)
            {
                result++;
            }
            if (backside != null)
            {
                result++;
            }
            return result;
        }
        /// <summary>
        /// Settings for one side of the design, with its background and its drawing objects.
        /// </summary>
        public class Workspace
        {
            // Background Color
            public string cvsColor { get; set; }

            // Image file path
            public string cvsImg { get; set; }

            // Image file length
            public int cvsFileLength { get; set; }

            // Image 확장명
            public string cvsExtention { get; set; }

            // Image Brightness
            public int cvsBrigtness { get; set; }

            // Image Contrast
            public int cvsContrast { get; set; }

            // Image Saturation
            public int cvsSaturation { get; set; }

            // Image Transparency
            public int cvsTransparency { get; set; }

            // Drawing List Objects
            public List<DrawingObject> objects { get; set; }
        }

        /// <summary>
        /// One element drawn on a side; objType and objContentType are the codes that getDBYN
        /// reads.
        /// </summary>
        public class DrawingObject
        {
            //Drawing Object ID
            public int objId { get; set; }
            //00: 바코드, 01: 기본이미지, 02:텍스트, 03:Line, 04:회사식별정보, 05:군인/공무원식별정보, 06:방문객식별정보, 07:Square, 08: Circle
            public string objType { get; set; }
            //순서번호
            public int objSeq { get; set; }
            // 순위
            public int objDrawSeq { get; set; }
            // 시작 X좌표
            public float objStartX { get; set; }
            // 시작 Y좌표
            public float objStartY { get; set; }
            //끝 X좌표
            public float objEndX { get; set; }
            //끝 Y좌표
            public float objEndY { get; set; }
            //가로길이
            public float objWidth { get; set; }
            //세로길이
            public float objHeight { get; set; }
            //라인타입 0: solid, 1: dot
            public int objLineType { get; set; }
            //라인 굵기 0: Small, 1: Medium, 2: Large
            public int objLineSize { get; set; }
            //라인 색상
            public string objLineColor { get; set; }
            //채우기 색상
            public string objFillColor { get; set; }
            //글꼴 종류 ''(맑은고딕 디폴트), Arial, Cambria, Courier. Garamond, Segoe UI, Tahoma, Times, Verdana
            public string objFontType { get; set; }
            //글꼴 크기
            public int objFontSize { get; set; }
            //글꼴 색상
            public string objFontColor { get; set; }
            //글꼴 진하게
            public bool objFontB { get; set; }
            //글꼴 이텔릭
            public bool objFontI { get; set; }
            //글꼴 밑줄
            public bool objFontU { get; set; }
            //글 정렬(상하) 00:top, 01:middle, 02:bottom
            public string objAlignWidth { get; set; }
            //글 정렬(우하) 00:left, 01:center, 02: right
            public string objAlignHeight { get; set; }
            //이미지 종류 01: 사용자 입력 이미지, Bar 코드 타입: code128, code128A, code128B, code128C, clc3of9, code11, codabar, ean13, ean8, gs1_128, interleaved2of5, isbn, msi, pharmacode, upca, upce
            public string objImageType { get; set; }
            public string image { get; set; }
            //이미지 파일 사이즈
            public int objImgeFileLen { get; set; }
            //이미지 확장명
            public string objImgExt { get; set; }
            //이미지 품질 00: Low, 01: Medium, 02: High
            public string objImgQuality { get; set; }
            //회전값
            public int objRotation { get; set; }
            //이미지 밝기. -60 ~ 60
            public int objBrightness { get; set; }
            //이미지 대비. -50 ~ 50
            public int objContrast { get; set; }
            //이미지 채도. -100 ~ 100
            public int objSaturation { get; set; }
            //이미지 투명도. 0~10
            public int objTransparency { get; set; }
            //표시내용 정의 ( '00': 회사아이디, '01': 군번, '02': 계급, '03': 군인/공무원 상세내용, '04': 방문객회사명, '05': 방문객 직위, '06': 방문객 상세정보, null: 텍스트 입력시
            public string objContentType { get; set; }
            //표시내용 텍스트 혹은 널값
            public string objContent { get; set; }
            //00: 1D_Bar코드, 01: 2D_QR코드
            public string barcodeType { get; set; }
            //시인의 테이블 컬럼명
            public string objColumn { get; set; }
        }
    }
}
