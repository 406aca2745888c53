/*
 * Holds ready-made ESC/POS command byte sequences for a receipt printer: status queries, character
 * modes, spacing, alignment, tab stops, paper feed and cut, barcodes and a QR code. The class has
 * no methods, so a caller picks fields and writes their bytes to the printer one after another.
 * Most settings stay in force inside the printer until changed, so the effect of any field depends
 * on what was sent before it. Fields that begin with ESC @ reset the printer first and drop
 * settings sent earlier.
 */
namespace SaleSystemDemo
{
    /// <summary>
    /// Every field is a public, writable instance array, so each new EscCommand gets its own
    /// copies, and changing a byte in one object's array leaves other objects unchanged.
    /// </summary>
    class EscCommand
    {
        /// <summary>
        /// Moves to the next tab stop, so its effect depends on a tab list sent earlier with SPACE
        /// or SPACE1 to SPACE4.
        /// </summary>
        public byte[] HORTAB = new byte[]
        {
	        (byte)0x09	//跳到下一个水平制表位置
        };

        /// <summary>
        /// DLE EOT n is a real-time status request, with n from 1 to 4 across these four fields.
        /// The printer answers with one status byte, so the caller has to read the reply after
        /// writing.
        /// </summary>
        public byte[] STATUS1 = new byte[]
        {
	        (byte)0x10,(byte)0x04,(byte)0x01	//打印机状态
        };

        public byte[] STATUS2 = new byte[]
        {
	        (byte)0x10,(byte)0x04,(byte)0x02	//离线原因
        };

        public byte[] STATUS3 = new byte[]
        {
	        (byte)0x10,(byte)0x04,(byte)0x03	//错误状态
        };

        public byte[] STATUS4 = new byte[]
        {
	        (byte)0x10,(byte)0x04,(byte)0x04	//卷纸状态
        };

        /// <summary>
        /// ESC @ initialises the printer, clearing its buffer and returning alignment, spacing, tab
        /// stops and fonts to power-on defaults.
        /// </summary>
        public byte[] RESET = new byte[]
        {
	        (byte)0x1B,(byte)0x40	//进入字符模式
        };

        /// <summary>
        /// ESC SP n adds n units to the right of each character: 0x0A gives 10 here, and 0 in
        /// RIGHT_SPACE_DEFALUT removes it.
        /// </summary>
        public byte[] RIGHT_SPACE = new byte[]
        {
            (byte)0x1B,(byte)0x20,(byte)0x0A	//设置字符右间距为10
        };
        public byte[] RIGHT_SPACE_DEFALUT = new byte[]
        {
            (byte)0x1B,(byte)0x20,(byte)0x00	//解除字符右间距设置
        };

        /// <summary>
        /// ESC ! n sets modes by bit: bit 0 font B, bit 3 bold, bit 4 double height, bit 5 double
        /// width, bit 7 underline. 0xB8 is 1011 1000, so bits 7, 5, 4 and 3 are on.
        /// </summary>
        public byte[] FONT_A_MAX = new byte[]
        {
	        (byte)0x1B,(byte)0x21,(byte)0xB8	//设置ASCII码为24*12
        };

        /// <summary>
        /// Sends ESC @ before ESC ! 0, so it also wipes earlier alignment, spacing and tabs. The
        /// same prefix is in FONT_A_MIN_UNDERLINE, FONT_B_MAX and FONT_B_MIN, so send these before
        /// other mode commands, not after.
        /// </summary>
        public byte[] FONT_A_MIN = new byte[]
        {
            (byte)0x1B,(byte)0x40,(byte)0x1B,(byte)0x21,(byte)0x00	//设置ASCII码为9*17
        };

        public byte[] FONT_A_MIN_UNDERLINE = new byte[]
        {
	        (byte)0x1B,(byte)0x40,(byte)0x1B,(byte)0x21,(byte)0x80	//设置ASCII码为18*9
        };

        /// <summary>
        /// 0xB9 is 0xB8 plus bit 0, which selects font B with the same other bits.
        /// </summary>
        public byte[] FONT_B_MAX = new byte[]
        {
	        (byte)0x1B,(byte)0x40,(byte)0x1B,(byte)0x21,(byte)0xB9	//设置ASCII码FONTB为18*24
        };

        public byte[] FONT_B_MIN = new byte[]
        {
            (byte)0x1B,(byte)0x40,(byte)0x1B,(byte)0x21,(byte)0x01	//设置ASCII码FONTB为12*17
	
        };

        /// <summary>
        /// These five fields each send ESC ! with a single bit set (0x01, 0x80, 0x20, 0x10, 0x08).
        /// ESC ! replaces the whole mode byte, so each one clears the bits the previous one set
        /// instead of adding to them.
        /// </summary>
        public byte[] ENG_font_COMPRESSED = new byte[]
        {
            (byte)0x1b,(byte)0x21,(byte)0x01
        };

        public byte[] ENG_UNDERLINE = new byte[]
        {
            (byte)0x1b,(byte)0x21,(byte)0x80
        };

        public byte[] ENG_DOUBLE_WIDTH = new byte[]
        {
            (byte)0x1b,(byte)0x21,(byte)0x20
        };

        public byte[] END_DOUBLE_HEIGHT = new byte[]
        {
            (byte)0x1b,(byte)0x21,(byte)0x10
        };
        public byte[] END_BLOD = new byte[]
        {
            (byte)0x1b,(byte)0x21,(byte)0x08
        };
        public byte[] FONT_MIX = new byte[]
        {
            (byte)0x1b,(byte)0x21,(byte)0xB9
        };

        public byte[] FONT_MIX2 = new byte[]
        {
            (byte)0x1b,(byte)0x21,(byte)0xB8
        };

        public byte[] FONT_MIX_CANCEL = new byte[]
        {
            (byte)0x1b,(byte)0x21,0
        };
        /// <summary>
        /// ESC $ nL nH moves to nL + nH × 256 units from the line start: 200 + 0 × 256 = 200 here,
        /// and 10 in ABSOLUTE_POSITION_10.
        /// </summary>
        public byte[] ABSOLUTE_POSITION = new byte[]
        {
	        (byte)0x1B,(byte)0x24,200,0	//相对绝对起点
        };
        public byte[] ABSOLUTE_POSITION_10 = new byte[]
        {
	        (byte)0x1B,(byte)0x24,(byte)0x0A,0	//相对绝对起点
        };

        /// <summary>
        /// ESC - n: 0 turns underline off, 1 gives a one-dot line and 2 a two-dot line.
        /// </summary>
        public byte[] UNDERLINE_MODE_OFF = new byte[]
        {
	        (byte)0x1B,(byte)0x2D,(byte)0x00	//解除下划下
        };

        public byte[] UNDERLINE_MODE_ON_1 = new byte[]
        {
	        (byte)0x1B,(byte)0x2D,(byte)0x01	//进入下滑下
        };
        public byte[] UNDERLINE_MODE_ON_2 = new byte[]
        {
	        (byte)0x1B,(byte)0x2D,(byte)0x02	//进入下划下
        };

        /// <summary>
        /// ESC 2 takes no parameter and restores the default line spacing, so this array has only
        /// two bytes.
        /// </summary>
        public byte[] LINE_SPACING_DEFAULT = new byte[]
        {
	        (byte)0x1b,(byte)0x32//调整行间距
        };
        /// <summary>
        /// ESC 3 n sets line spacing to n units: 1, 10 and 11 in these three fields. It stays in
        /// force until ESC 2 or ESC @ is sent.
        /// </summary>
        public byte[] LINE_SPACING = new byte[]
        {
	        (byte)0x1B,(byte)0x33,(byte)0x01	//调整行间距
        };
        public byte[] LINE_SPACING_10 = new byte[]
        {
	        (byte)0x1B,(byte)0x33,(byte)0x0A	//调整行间距
        };
        public byte[] LINE_SPACING_11 = new byte[]
        {
	        (byte)0x1B,(byte)0x33,(byte)0x0B	//调整行间距
        };

        /// <summary>
        /// ESC D lists tab columns in ascending order and ends the list with a zero byte. Here the
        /// columns are 1, 25, 33 and 40 (0x01, 0x19, 0x21, 0x28), and HORTAB steps through them in
        /// turn.
        /// </summary>
        public byte[] SPACE = new byte[]
        {
            (byte)0x1B,(byte)0x44,(byte)0x01,(byte)0x19,(byte)0x21,(byte)0x28,(byte)0x00	//设置水平制表
        };

        /// <summary>
        /// A zero right after ESC D ends an empty list, which clears all tab stops.
        /// </summary>
        public byte[] SPACENULL = new byte[]
        {
     	    (byte)0x1B,(byte)0x44,(byte)0x00
        };

        /// <summary>
        /// SPACE1 to SPACE4 each set a single stop, at column 1, 25, 33 or 40. Each ESC D replaces
        /// the previous list, so sending them in a row leaves only the last stop.
        /// </summary>
        public byte[] SPACE1 = new byte[]
        {
	        (byte)0x1B,(byte)0x44,(byte)0x01,0x00	//设置水平制表
        };

        public byte[] SPACE2 = new byte[]
        {
	        (byte)0x1B,(byte)0x44,(byte)0x19,0x00	//设置水平制表
        };

        public byte[] SPACE3 = new byte[]
        {
	        (byte)0x1B,(byte)0x44,(byte)0x21,0x00	//设置水平制表
        };

        public byte[] SPACE4 = new byte[]
        {
            (byte)0x1B,(byte)0x44,(byte)0x28,0x00	//设置水平制表
        };

        public byte[] BOLD = new byte[]
        {
	        (byte)0x1B,(byte)0x45,(byte)0x01	//属性对字符打印方式的加粗修饰
        };

        public byte[] BOLD_CANCEL = new byte[]
        {
	        (byte)0x1B,(byte)0x45,(byte)0x00	//解除加粗
        };

        public byte[] DOUBLE = new byte[]
        {
	        (byte)0x1B,(byte)0x47,(byte)0x01	//双重打印
        };

        public byte[] DOUBLE_CANCEL = new byte[]
        {
	        (byte)0x1B,(byte)0x47,(byte)0x00	//解除双重打印
        };

        /// <summary>
        /// ESC J n feeds paper by n motion units: 0x64 = 100. The unit size is the one set by the
        /// GS P fields.
        /// </summary>
        public byte[] PAPER_THROW_S = new byte[]
        {
	        (byte)0x1B,(byte)0x4A,(byte)0x64					//纸张进给100uint
        };

        /// <summary>
        /// ESC M accepts 0x30 or 0x31 just as it accepts 0 or 1, to choose the standard or the
        /// compressed font.
        /// </summary>
        public byte[] STANDARD_FONT = new byte[]
        {
	        (byte)0x1B,(byte)0x4D,(byte)0x30					//选择标准字符字体
        };

        public byte[] COMPRESSED_FONT = new byte[]
        {
	        (byte)0x1B,(byte)0x4D,(byte)0x31					//选择压缩字符字体
        };

        /// <summary>
        /// GS P x y sets the motion units to 1/x and 1/y inch. The values are 1, 100, 200, 10 and
        /// 11, and 255 in these five fields. Feeds and positions counted in units (ESC J, ESC 3,
        /// ESC $, ESC \) scale with this setting.
        /// </summary>
        public byte[] HOR_VER_UNIT = new byte[]
        {
	        (byte)0x1D,(byte)0x50,(byte)0x01,(byte)0x01		//设置图形水平竖直方向移动单元
        };

        public byte[] HOR_VER_UNIT_100 = new byte[]
        {
	        (byte)0x1D,(byte)0x50,(byte)0x64,(byte)0x64		//设置图形水平竖直方向移动单元
        };

        public byte[] HOR_VER_UNIT_Defult = new byte[]
        {
	        (byte)0x1D,(byte)0x50,(byte)0xc8,(byte)0xc8		//设置图形水平竖直方向移动单元
        };

        public byte[] HOR_VER_UNIT_10 = new byte[]
        {
	        (byte)0x1D,(byte)0x50,(byte)0x0A,(byte)0x0B		//设置图形水平竖直方向移动单元
        };

        public byte[] HOR_VER_UNIT_255 = new byte[]
        {
	        (byte)0x1D,(byte)0x50,(byte)0xFF,(byte)0xFF		//设置图形水平竖直方向移动单元
        };

        public byte[] ROTATE = new byte[]
        {
	        (byte)0x1B,(byte)0x56,(byte)0x01				//按90度顺时针方向旋转字符打印
        };

        public byte[] ROTATE_CANCEL = new byte[]
        {
	        (byte)0x1B,(byte)0x56,(byte)0x00				//解除90度顺时针方向旋转字符打印
        };

        /// <summary>
        /// ESC \ nL nH moves by nL + nH × 256 units from the current position: 0x3C = 60 here, and
        /// 0 in RELATION_POSITION_0.
        /// </summary>
        public byte[] RELATION_POSITION = new byte[]
        {
	        (byte)0x1B,(byte)0x5C,(byte)0x3C,0x00				//相对位置
        };

        public byte[] RELATION_POSITION_0 = new byte[]
        {
	        (byte)0x1B,(byte)0x5C,0x00,0x00				//相对位置
        };

        /// <summary>
        /// ESC a n accepts 0x30 to 0x32 as well as 0 to 2. Alignment takes effect only at the start
        /// of a line, so send it before that line's text.
        /// </summary>
        public byte[] ALIGN_LEFT = new byte[]
        {
	        (byte)0x1B,(byte)0x61,(byte)0x30					//设置左对齐打印
        };

        public byte[] ALIGN_CENTER = new byte[]
        {
	        (byte)0x1B,(byte)0x61,(byte)0x31					//设置居中对齐打印
        };

        public byte[] ALIGN_RIGHT = new byte[]
        {
	        (byte)0x1B,(byte)0x61,(byte)0x32					//设置向右对齐打印
        };

        /// <summary>
        /// ESC d n prints the buffer and feeds n whole lines: 0x0A = 10 lines.
        /// </summary>
        public byte[] PAPER_THROW_L = new byte[]
        {
	        (byte)0x1B,(byte)0x64,(byte)0x0A					//向进纸方向进纸n行
        };

        public byte[] UPDOWN = new byte[]
        {
	        (byte)0x1B,(byte)0x7B,(byte)0x01					//选择上下两点的位图模式
        };

        public byte[] UPDOWN_CANCEL = new byte[]
        {
	        (byte)0x1B,(byte)0x7B,(byte)0x00					//解除上下两点的位图模式
        };

        /// <summary>
        /// FS ! n sets Chinese character modes by bit: bit 2 double width, bit 3 double height, bit
        /// 7 underline. 0x8C is 1000 1100, which turns on all three, and CHINESE_FONT_MIX_CANCEL
        /// sends 0 to clear them together.
        /// </summary>
        public byte[] CHINESE_DOUBLE_WIDTH = new byte[]
        {
	        (byte)0x1C,(byte)0x21,(byte)0x04					//汉字放大，水平方向放大1倍
        };

        public byte[] CHINESE_DOUBLE_HEIGHT = new byte[]
        {
	        (byte)0x1C,(byte)0x21,(byte)0x08					//汉字放大，竖直方向放大1倍
        };

        public byte[] CHINESE_UNDERLINE = new byte[]
        {
	        (byte)0x1C,(byte)0x21,(byte)0x80					//汉字加下划线
        };

        public byte[] CHINESE_FONT_MIX = new byte[]
        {
	        (byte)0x1C,(byte)0x21,(byte)0x8C					//汉字混合
        };

        public byte[] CHINESE_FONT_MIX_CANCEL = new byte[]
        {
	        (byte)0x1C,(byte)0x21,(byte)0x00					//汉字混合取消
        };

        public byte[] UNDERLINE = new byte[]
        {
	        (byte)0x1C,(byte)0x2D,(byte)0x01					//给文字加下划线
        };

        public byte[] UNDERLINE_CANCEL = new byte[]
        {
	        (byte)0x1C,(byte)0x2D,(byte)0x00					//取消文字加下划线
        };

        /// <summary>
        /// FS S n1 n2 sets left and right spacing for Chinese characters: 10 and 50 here, 0 and 0
        /// in CHINESE_SPACE_DEFALUT, and 10 and 10 in CHINESE_SPACE_10.
        /// </summary>
        public byte[] CHINESE_SPACE = new byte[]
        {
	        (byte)0x1C,(byte)0x53,(byte)0x0A,(byte)0x32					//汉字左右间距
        };
        public byte[] CHINESE_SPACE_DEFALUT = new byte[]
        {
	        (byte)0x1C,(byte)0x53,(byte)0x00,(byte)0x00					//汉字左右间距
        };
        public byte[] CHINESE_SPACE_10 = new byte[]
        {
	        (byte)0x1C,(byte)0x53,(byte)0x0A,(byte)0x0A					//汉字左右间距
        };
        public byte[] CHINESE_DOUBLE_HEIGHT_WIDTH = new byte[]
        {
	        (byte)0x1C,(byte)0x57,(byte)0x01					//汉字放大水平竖直方向
        };

        public byte[] CHINESE_DOUBLE_HEIGHT_WIDTH_CANCEL = new byte[]
        {
	        (byte)0x1C,(byte)0x57,(byte)0x00					//解除汉字放大水平竖直方向
        };

        public byte[] BLACK = new byte[]
        {
	        (byte)0x1D,(byte)0x42,(byte)0x01					//黑色反白打印模式
        };

        public byte[] BLACK_CANCEL = new byte[]
        {
	        (byte)0x1D,(byte)0x42,(byte)0x00					//黑色正常打印模式
        };

        /// <summary>
        /// GS L nL nH sets the left margin to nL + nH × 256 units: 10 here and 0 in
        /// LEFT_SPACE_DEFALUT.
        /// </summary>
        public byte[] LEFT_SPACE = new byte[]
        {
	        (byte)0x1D,(byte)0x4C,(byte)0x0A,0x00					//设置左侧间距
        };
        public byte[] LEFT_SPACE_DEFALUT = new byte[]
        {
	        (byte)0x1D,(byte)0x4C,(byte)0x00,0x00					//设置左侧间距
        };

        /// <summary>
        /// GS H n places a barcode's human-readable text: 0 none, 1 above, 2 below, 3 both. Like GS
        /// h and GS w, it must be sent before the GS k barcode it should affect.
        /// </summary>
        public byte[] HIR_NONE = new byte[]
        {
	        (byte)0x1D,(byte)0x48,(byte)0x00					//按照GB标准进行条形码HRI字符打印
        };

        public byte[] HIR_UP = new byte[]
        {
	        (byte)0x1D,(byte)0x48,(byte)0x01					//按照GB标准进行条形码HRI字符打印
        };

        public byte[] HIR_BELOW = new byte[]
        {
	        (byte)0x1D,(byte)0x48,(byte)0x02					//按照GB标准进行条形码HRI字符打印
        };

        public byte[] HIR_BOTH = new byte[]
        {
	        (byte)0x1D,(byte)0x48,(byte)0x03					//按照GB标准进行条形码HRI字符打印
        };

        public byte[] CUT = new byte[]
        {
	        (byte)0x1D,(byte)0x56,(byte)0x01					//切纸
        };

        public byte[] HIR_STANDARD_FONT = new byte[]
        {
	        (byte)0x1D,(byte)0x66,(byte)0x00					//选择HRI字符的字符字体
        };

        public byte[] HIR_COMPRESSED_FONT = new byte[]
        {
	        (byte)0x1D,(byte)0x66,(byte)0x01					//选择HRI字符的字符字体
        };

        /// <summary>
        /// GS h n sets barcode height in dots: 0x3C = 60 here and 0x78 = 120 in
        /// BARCODEHEIGHT_SISTY.
        /// </summary>
        public byte[] BARCODEHEIGHT = new byte[]
        {
	        (byte)0x1D,(byte)0x68,(byte)0x3C					//设置条码高度
        };

        public byte[] BARCODEHEIGHT_SISTY = new byte[]
        {
	        (byte)0x1D,(byte)0x68,(byte)0x78					//设置条码高度
        };

        /// <summary>
        /// With a GS k type from 0 to 6, the data ends with a 0x00 byte. There are 12 digits here,
        /// 13 in EAN13 and 8 in EAN8, and ITF and CODEBAR end the same way.
        /// </summary>
        public byte[] UPCA = new byte[]
        {
	        (byte)0x1D,(byte)0x6B,(byte)0x00,(byte)0x30,(byte)0x31,(byte)0x32,(byte)0x33,(byte)0x34,(byte)0x35,(byte)0x36,(byte)0x37,(byte)0x38,(byte)0x39,(byte)0x30,(byte)0x31,(byte)0x00
        };

        /// <summary>
        /// With types from 65 up (0x42 here, then 0x45, 0x48 and 0x49 below), a length byte
        /// replaces the terminator. Here and in CODE39, 0x0C = 12 data bytes follow, with 7 in
        /// CODE93 and 10 in CODE128 and CODE128A. If data bytes change, this count must change with
        /// them.
        /// </summary>
        public byte[] UPCE = new byte[]
        {
	        (byte)0x1D,(byte)0x6B,(byte)0x42,(byte)0x0C,(byte)0x30,(byte)0x31,(byte)0x32,(byte)0x33,(byte)0x34,(byte)0x35,(byte)0x34,(byte)0x35,(byte)0x31,(byte)0x31,(byte)0x32,(byte)0x32
        };

        public byte[] EAN13 = new byte[]
        {
	        (byte)0x1D,(byte)0x6B,(byte)0x02,(byte)0x30,(byte)0x31,(byte)0x32,(byte)0x33,(byte)0x34,(byte)0x35,(byte)0x36,(byte)0x37,(byte)0x38,(byte)0x39,(byte)0x39,(byte)0x39,(byte)0x39,(byte)0x00
        };

        public byte[] EAN8 = new byte[]
        {
	        (byte)0x1D,(byte)0x6B,(byte)0x03,(byte)0x30,(byte)0x31,(byte)0x32,(byte)0x33,(byte)0x34,(byte)0x35,(byte)0x36,(byte)0x37,(byte)0x00
        };

        public byte[] CODE39 = new byte[]
        {
	        (byte)0x1D,(byte)0x6B,(byte)0x45,(byte)0x0C,(byte)0x2A,(byte)0x30,(byte)0x31,(byte)0x32,(byte)0x33,(byte)0x34,(byte)0x35,(byte)0x36,(byte)0x37,(byte)0x38,(byte)0x39,(byte)0x2A
        };

        public byte[] ITF = new byte[]
        {
	        (byte)0x1D,(byte)0x6B,(byte)0x05,(byte)0x30,(byte)0x31,(byte)0x32,(byte)0x33,(byte)0x34,(byte)0x33,(byte)0x34,(byte)0x35,(byte)0x36,(byte)0x37,(byte)0x38,(byte)0x39,(byte)0x00
        };

        public byte[] CODEBAR = new byte[]
        {
	        (byte)0x1D,(byte)0x6B,(byte)0x06,(byte)0x30,(byte)0x31,(byte)0x32,(byte)0x33,(byte)0x34,(byte)0x33,(byte)0x34,(byte)0x00
        };

        public byte[] CODE93 = new byte[]
        {
	        (byte)0x1D,(byte)0x6B,(byte)0x48,(byte)0x07,(byte)0x30,(byte)0x31,(byte)0x32,(byte)0x33,(byte)0x34,(byte)0x33,(byte)0x34
        };

        public byte[] CODE128 = new byte[]
        {
	        (byte)0x1D,(byte)0x6B,(byte)0x49,(byte)0x0A,(byte)0x4E,(byte)0x4F,(byte)0x2E,(byte)0x30,(byte)0x31,(byte)0x32,(byte)0x33,(byte)0x34,(byte)0x35,(byte)0x36
        };

        public byte[] CODE128A = new byte[]
        {
	        (byte)0x1D,(byte)0x6B,(byte)0x49,(byte)0x0A,(byte)0x4E,(byte)0x4F,(byte)0x2E,(byte)0x30,(byte)0x31,(byte)0x32,(byte)0x33,(byte)0x34,(byte)0x37,(byte)0x37
        };

        public byte[] BARCODEWIDTH = new byte[]
        {
	        (byte)0x1D,(byte)0x77,(byte)0x01					//设置条码宽度
        };

        public byte[] BARCODEWIDTH_5 = new byte[]
        {
            (byte)0x1D,(byte)0x77,(byte)0x05					//设置条码宽度
        };

        /// <summary>
        /// GS W nL nH sets the print area width to nL + nH × 256 units: 0x80 + 1 × 256 = 384 here,
        /// 0x4C + 2 × 256 = 588 in the default field, and 76 in PRINT_AREA_WIDTH_0.
        /// </summary>
        public byte[] PRINT_AREA_WIDTH = new byte[]
        {
	        (byte)0x1D,(byte)0x57,(byte)0x80,(byte)0x01			//设置打印区域宽度,120mm
        };

        public byte[] PRINT_AREA_WIDTH_DEFAULT = new byte[]
        {
	        (byte)0x1D,(byte)0x57,(byte)0x4c,(byte)0x02			//设置打印区域宽度
        };

        public byte[] PRINT_AREA_WIDTH_0 = new byte[]
        {
            (byte)0x1D,(byte)0x57,(byte)0x4c,(byte)0x00			//设置打印区域宽度
        };

        /// <summary>
        /// In GS ( k, pL + pH × 256 counts the bytes after pH, here 3 (0x31, 0x43 and the size).
        /// Function 0x43 sets the QR module size in dots to the last byte: 2 here, then 4, 7, 10,
        /// 13 and 16 in the next fields.
        /// </summary>
        public byte[] QR_WIDTH2 = new byte[]	//单个模块大小设置
        {
	        (byte)0x1D,(byte)0x28,(byte)0x6B,0x03,0x00,0x31,0x43,0x02
        };

        public byte[] QR_WIDTH4 = new byte[]	//单个模块大小设置
        {
            (byte)0x1D,(byte)0x28,(byte)0x6B,0x03,0x00,0x31,0x43,0x04
        };

        public byte[] QR_WIDTH7 = new byte[]	//单个模块大小设置
        {
            (byte)0x1D,(byte)0x28,(byte)0x6B,0x03,0x00,0x31,0x43,0x07
        };

        public byte[] QR_WIDTH10 = new byte[]	//单个模块大小设置
        {
	        (byte)0x1D,(byte)0x28,(byte)0x6B,0x03,0x00,0x31,0x43,0x0A
        };

        public byte[] QR_WIDTH13 = new byte[]	//单个模块大小设置
        {
            (byte)0x1D,(byte)0x28,(byte)0x6B,0x03,0x00,0x31,0x43,0x0D
        };

        public byte[] QR_WIDTH16 = new byte[]	//单个模块大小设置
        {
            (byte)0x1D,(byte)0x28,(byte)0x6B,0x03,0x00,0x31,0x43,0x10
        };

        /// <summary>
        /// Function 0x50 stores the symbol data. pL 0x0B = 11 covers 0x31, 0x50 and 0x30 plus 8
        /// data bytes, so new data needs pL set to its length + 3, carrying into pH beyond 255.
        /// </summary>
        public byte[] QR_INFO = new byte[]	//二维码数据
        {
	        (byte)0x1D,(byte)0x28,(byte)0x6B,0x0B,0x00,0x31,0x50,0x30,0xC5,0xA9,0xD2,0xB5,0xD2,0xF8,0xD0,0xD0
        };

        /// <summary>
        /// Function 0x51 prints the symbol already stored. Send a QR_WIDTH field and QR_INFO first,
        /// in that order.
        /// </summary>
        public byte[] QR_PRINT = new byte[]	//打印二维码
        {
	        (byte)0x1D,(byte)0x28,(byte)0x6B,0x03,0x00,0x31,0x51,0x30
        };
    }
}
