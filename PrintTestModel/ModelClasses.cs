/*
 * Four serializable record types hold shop data: a material master entry, one line of a stock-in
 * receipt, the stock-in receipt header, and one cash receipt log entry. Each type keeps its data
 * in private fields exposed through get/set properties. Those properties do no validation,
 * defaulting or calculation, so every total, count, flag and name holds exactly what a caller
 * assigned. The types do not reference each other in code, and shared key values such as ShopNo,
 * InNo and MaterialNo are their only link. An instance is either created empty and filled by
 * property, or filled in one step by a positional constructor that copies each argument into its
 * field.
 */
using System;

namespace PrintTestModel
{
    /// <summary>
    /// 物料基本信息
    /// </summary>
    [Serializable]
    public class MdMaterialInfo
    {
        #region - Private Fields
        /// <summary>
        /// Runtime serialization driven by the Serializable attribute, such as BinaryFormatter,
        /// writes these private fields by name rather than the public properties. Renaming,
        /// removing or retyping a field therefore changes the serialized shape, and data written
        /// before the change can stop loading.
        /// </summary>
        private String pShopNo;
        private String pMaterialNo;
        private String pMaterialName;
        private String pSpec;
        private String pMaterialUseType;
        private String pMaterialKindNo;
        private String pMaterialCode;
        private String pUnitName;
        /// <summary>
        /// The price is a binary double, so decimal values such as 0.1 are held approximately; any
        /// rounding to currency precision is not done in this class.
        /// </summary>
        private double pMaterialPrice;
        /// <summary>
        /// Starts false with the parameterless constructor, and the two bounds below are stored
        /// whether this flag is set or not.
        /// </summary>
        private Boolean pIsWarning;
        /// <summary>
        /// Nothing here checks that the lower bound stays at or below the upper one, or that either
        /// is non-negative; MostWare of 5 with LeastWare of 10 is kept exactly as given.
        /// </summary>
        private double pMostWare;
        private double pLeastWare;
        private String pPictureFile;
        private String pRemark;
        #endregion

        #region - Public properties
        /// <summary>
        /// 分店编号属性
        /// </summary>
        public String ShopNo
        {
            get
            {
                // Returns null until assigned when the object came from the parameterless
                // constructor, because string fields start as null.
                return pShopNo;
            }
            set
            {
                // Accepts any value, including null or an empty string, with no trimming or length
                // check, so any format rule for shop keys must be applied by the caller.
                pShopNo = value;
            }
        }
        /// <summary>
        /// 物料编号属性
        /// </summary>
        public String MaterialNo
        {
            get
            {
                return pMaterialNo;
            }
            set
            {
                pMaterialNo = value;
            }
        }
        /// <summary>
        /// 物料名称属性
        /// </summary>
        public String MaterialName
        {
            get
            {
                return pMaterialName;
            }
            set
            {
                pMaterialName = value;
            }
        }
        /// <summary>
        /// 规格属性
        /// </summary>
        public String Spec
        {
            get
            {
                return pSpec;
            }
            set
            {
                pSpec = value;
            }
        }
        /// <summary>
        /// 物料用途类型属性
        /// </summary>
        public String MaterialUseType
        {
            get
            {
                return pMaterialUseType;
            }
            set
            {
                pMaterialUseType = value;
            }
        }
        /// <summary>
        /// 物料分类编号属性
        /// </summary>
        public String MaterialKindNo
        {
            get
            {
                return pMaterialKindNo;
            }
            set
            {
                pMaterialKindNo = value;
            }
        }
        /// <summary>
        /// 物料助忆码属性
        /// </summary>
        public String MaterialCode
        {
            get
            {
                return pMaterialCode;
            }
            set
            {
                pMaterialCode = value;
            }
        }
        /// <summary>
        /// 单位属性
        /// </summary>
        public String UnitName
        {
            get
            {
                return pUnitName;
            }
            set
            {
                pUnitName = value;
            }
        }
        /// <summary>
        /// 单价属性
        /// </summary>
        public double MaterialPrice
        {
            get
            {
                return pMaterialPrice;
            }
            set
            {
                pMaterialPrice = value;
            }
        }
        /// <summary>
        /// 是否库存预警属性
        /// </summary>
        public Boolean IsWarning
        {
            get
            {
                return pIsWarning;
            }
            set
            {
                pIsWarning = value;
            }
        }
        /// <summary>
        /// 库存预警上限属性
        /// </summary>
        public double MostWare
        {
            get
            {
                return pMostWare;
            }
            set
            {
                // Writing the upper bound does not compare it with LeastWare or react to
                // IsWarning; the three values change independently.
                pMostWare = value;
            }
        }
        /// <summary>
        /// 库存预警下限属性
        /// </summary>
        public double LeastWare
        {
            get
            {
                return pLeastWare;
            }
            set
            {
                pLeastWare = value;
            }
        }
        /// <summary>
        /// 物料图片文件属性
        /// </summary>
        public String PictureFile
        {
            get
            {
                return pPictureFile;
            }
            set
            {
                // Stored as an opaque string; nothing here checks that it names an existing file
                // or is a valid path at all.
                pPictureFile = value;
            }
        }
        /// <summary>
        /// 备注属性
        /// </summary>
        public String Remark
        {
            get
            {
                return pRemark;
            }
            set
            {
                pRemark = value;
            }
        }
        #endregion

        #region - Constructors
        /// <summary>
        /// Must be declared explicitly, because declaring the full constructor below suppresses the
        /// compiler's implicit default constructor. Without it, object-initializer syntax and
        /// serializers that need a public parameterless constructor would fail. The base() call
        /// only runs the object constructor, the same as the implicit call would.
        /// </summary>
        public MdMaterialInfo()
            : base()
        { }
        /// <summary>
        /// Arguments are positional, and several adjacent ones share a type. Swapping MostWare and
        /// LeastWare, or any two neighbouring strings, still compiles and silently stores the wrong
        /// values.
        /// </summary>
        public MdMaterialInfo(String pShopNo, String pMaterialNo, String pMaterialName, String pSpec, String pMaterialUseType,
            String pMaterialKindNo, String pMaterialCode, String pUnitName, double pMaterialPrice, Boolean pIsWarning, double pMostWare, double pLeastWare, String pPictureFile, String pRemark)
            : base()
        {
            // Each parameter has the same name as its field, so the this. prefix is what makes
            // these lines write the fields; without it each parameter would be assigned to itself
            // and every field would keep its default.
            this.pShopNo = pShopNo;
            this.pMaterialNo = pMaterialNo;
            this.pMaterialName = pMaterialName;
            this.pSpec = pSpec;
            this.pMaterialUseType = pMaterialUseType;
            this.pMaterialKindNo = pMaterialKindNo;
            this.pMaterialCode = pMaterialCode;
            this.pUnitName = pUnitName;
            this.pMaterialPrice = pMaterialPrice;
            this.pIsWarning = pIsWarning;
            this.pMostWare = pMostWare;
            this.pLeastWare = pLeastWare;
            this.pPictureFile = pPictureFile;
            this.pRemark = pRemark;

        }
        #endregion
    }

    /// <summary>
    /// 物料入库明细
    /// </summary>
    [Serializable]
    public class MdInMaterial
    {
        #region - Private Fields
        /// <summary>
        /// Starts at 0 with the parameterless constructor, so an id that was never set reads as 0.
        /// </summary>
        private int pInMaterialId;
        private String pShopNo;
        /// <summary>
        /// Holds the same key as MdInInfo.InNo. This value is the only link between a line and its
        /// header, and nothing here checks that the two match.
        /// </summary>
        private String pInNo;
        /// <summary>
        /// These material descriptors are separate fields rather than a reference to an
        /// MdMaterialInfo object. Changing a material record afterwards does not change the values
        /// already held in a line.
        /// </summary>
        private String pMaterialNo;
        private String pMaterialName;
        private String pSpec;
        private String pMaterialKindNo;
        private String pMaterialCode;
        private String pMaterialUseType;
        private double pMaterialPrice;
        /// <summary>
        /// A double here, unlike the int MaterialNum on MdInInfo, so fractional quantities such as
        /// 1.5 fit.
        /// </summary>
        private double pMaterialNum;
        /// <summary>
        /// The amount is stored apart from price and quantity. With a price of 2.5 and a quantity
        /// of 4 it holds whatever was passed in, not 10, unless a caller sets it to 10.
        /// </summary>
        private double pMaterialAmt;
        private String pUnitName;
        /// <summary>
        /// Never compared with MaterialNum in this class, so a quantity above MaxNum is kept as is.
        /// </summary>
        private double pMaxNum;
        /// <summary>
        /// The receipt number is a string and the detail id below is an int. They are assigned
        /// separately, so nothing keeps them referring to the same acceptance line.
        /// </summary>
        private String pAcceptNo;
        private int pAcceptMaterialID;
        private String pRemark;
        #endregion

        #region - Public properties
        /// <summary>
        /// 入库明细编号属性    
        /// </summary>
        public int InMaterialId
        {
            get
            {
                return pInMaterialId;
            }
            set
            {
                pInMaterialId = value;
            }
        }
        /// <summary>
        /// 分店编号属性    
        /// </summary>
        public String ShopNo
        {
            get
            {
                return pShopNo;
            }
            set
            {
                pShopNo = value;
            }
        }
        /// <summary>
        /// 入库编号属性    
        /// </summary>
        public String InNo
        {
            get
            {
                return pInNo;
            }
            set
            {
                pInNo = value;
            }
        }
        /// <summary>
        /// 物料编号属性    
        /// </summary>
        public String MaterialNo
        {
            get
            {
                return pMaterialNo;
            }
            set
            {
                pMaterialNo = value;
            }
        }
        /// <summary>
        /// 物料名称属性    
        /// </summary>
        public String MaterialName
        {
            get
            {
                return pMaterialName;
            }
            set
            {
                pMaterialName = value;
            }
        }
        /// <summary>
        /// 规格属性    
        /// </summary>
        public String Spec
        {
            get
            {
                return pSpec;
            }
            set
            {
                pSpec = value;
            }
        }
        /// <summary>
        /// 物料分类编号属性    
        /// </summary>
        public String MaterialKindNo
        {
            get
            {
                return pMaterialKindNo;
            }
            set
            {
                pMaterialKindNo = value;
            }
        }
        /// <summary>
        /// 助忆符属性    
        /// </summary>
        public String MaterialCode
        {
            get
            {
                return pMaterialCode;
            }
            set
            {
                pMaterialCode = value;
            }
        }
        /// <summary>
        /// 物料用途类型属性    
        /// </summary>
        public String MaterialUseType
        {
            get
            {
                return pMaterialUseType;
            }
            set
            {
                pMaterialUseType = value;
            }
        }
        /// <summary>
        /// 成本单价属性    
        /// </summary>
        public double MaterialPrice
        {
            get
            {
                return pMaterialPrice;
            }
            set
            {
                pMaterialPrice = value;
            }
        }
        /// <summary>
        /// 入库数量属性    
        /// </summary>
        public double MaterialNum
        {
            get
            {
                return pMaterialNum;
            }
            // No range check: zero, negative, NaN or infinite quantities are all stored.
            set
            {
                pMaterialNum = value;
            }
        }
        /// <summary>
        /// 成本金额属性    
        /// </summary>
        public double MaterialAmt
        {
            get
            {
                return pMaterialAmt;
            }
            // Setting the amount does not adjust price or quantity, and setting either of those
            // does not refresh this value, so whoever fills the line must keep all three
            // consistent.
            set
            {
                pMaterialAmt = value;
            }
        }
        /// <summary>
        /// 单位属性    
        /// </summary>
        public String UnitName
        {
            get
            {
                return pUnitName;
            }
            set
            {
                pUnitName = value;
            }
        }
        /// <summary>
        /// 最大进货属性    
        /// </summary>
        public double MaxNum
        {
            get
            {
                return pMaxNum;
            }
            set
            {
                pMaxNum = value;
            }
        }
        /// <summary>
        /// 验收单号属性    
        /// </summary>
        public String AcceptNo
        {
            get
            {
                return pAcceptNo;
            }
            set
            {
                pAcceptNo = value;
            }
        }
        /// <summary>
        /// 验收单明细编号属性    
        /// </summary>
        public int AcceptMaterialID
        {
            get
            {
                return pAcceptMaterialID;
            }
            set
            {
                pAcceptMaterialID = value;
            }
        }
        /// <summary>
        /// 备注属性    
        /// </summary>
        public String Remark
        {
            get
            {
                return pRemark;
            }
            set
            {
                pRemark = value;
            }
        }
        #endregion

        #region - Constructors
        /// <summary>
        /// Kept alongside the full constructor so the type can still be created empty and filled by
        /// property; numeric fields start at 0 and strings at null.
        /// </summary>
        public MdInMaterial()
                : base()
        { }
        /// <summary>
        /// The argument order differs from MdMaterialInfo's constructor: MaterialKindNo,
        /// MaterialCode and MaterialUseType come in a different sequence. An argument list cannot
        /// be reused between the two by position.
        /// </summary>
        public MdInMaterial(int pInMaterialId, String pShopNo, String pInNo, String pMaterialNo, String pMaterialName, String pSpec,
            String pMaterialKindNo, String pMaterialCode, String pMaterialUseType, double pMaterialPrice, double pMaterialNum, double pMaterialAmt,
            String pUnitName, double pMaxNum, String pAcceptNo, int pAcceptMaterialID, String pRemark)
                : base()
        {
            this.pInMaterialId = pInMaterialId;
            this.pShopNo = pShopNo;
            this.pInNo = pInNo;
            this.pMaterialNo = pMaterialNo;
            this.pMaterialName = pMaterialName;
            this.pSpec = pSpec;
            this.pMaterialKindNo = pMaterialKindNo;
            this.pMaterialCode = pMaterialCode;
            this.pMaterialUseType = pMaterialUseType;
            this.pMaterialPrice = pMaterialPrice;
            this.pMaterialNum = pMaterialNum;
            // The amount argument is copied as given; it is not computed from the price and
            // quantity arguments that come just before it.
            this.pMaterialAmt = pMaterialAmt;
            this.pUnitName = pUnitName;
            this.pMaxNum = pMaxNum;
            this.pAcceptNo = pAcceptNo;
            this.pAcceptMaterialID = pAcceptMaterialID;
            this.pRemark = pRemark;

        }
        #endregion
    }

    /// <summary>
    /// 物料入库基本信息
    /// </summary>
    [Serializable]
    public class MdInInfo
    {
        #region - Private Fields
        /// <summary>
        /// None of these classes overrides Equals or GetHashCode. Two instances with identical
        /// field values therefore compare unequal and act as distinct keys in a dictionary or hash
        /// set.
        /// </summary>
        private String pShopNo;
        private String pInNo;
        private String pInType;
        /// <summary>
        /// DateTime is a value type. With the parameterless constructor this field starts as
        /// DateTime.MinValue, not the current time.
        /// </summary>
        private DateTime pInDate;
        /// <summary>
        /// The number and the display name are stored side by side and set separately; changing one
        /// leaves the other as it was.
        /// </summary>
        private String pWareNo;
        private String pWareName;
        /// <summary>
        /// The operator follows the same pattern: the name is not looked up from the number.
        /// </summary>
        private String pUserNo;
        private String pUserName;
        /// <summary>
        /// An int here, while the line type stores its MaterialNum as a double. The two share a
        /// name but not a type, and this count is not derived from any collection of line objects.
        /// </summary>
        private int pMaterialNum;
        /// <summary>
        /// The total is stored, not summed from line amounts. If lines with amounts 10 and 5.5
        /// share this InNo, this field holds 15.5 only when a caller sets it so.
        /// </summary>
        private double pMaterialAmt;
        /// <summary>
        /// A second free-text remark, independent of Remark; neither field is written when the
        /// other changes.
        /// </summary>
        private String pSysRemark;
        private String pRemark;
        #endregion

        #region - Public properties
        /// <summary>
        /// 分店编号属性    
        /// </summary>
        public String ShopNo
        {
            get
            {
                return pShopNo;
            }
            set
            {
                pShopNo = value;
            }
        }
        /// <summary>
        /// 入库编号属性    
        /// </summary>
        public String InNo
        {
            get
            {
                return pInNo;
            }
            set
            {
                pInNo = value;
            }
        }
        /// <summary>
        /// 入库类型属性    
        /// </summary>
        public String InType
        {
            get
            {
                return pInType;
            }
            set
            {
                pInType = value;
            }
        }
        /// <summary>
        /// 入库日期属性    
        /// </summary>
        public DateTime InDate
        {
            get
            {
                return pInDate;
            }
            set
            {
                // Assigns the value unchanged, including its Kind; no conversion between local
                // time and UTC happens here.
                pInDate = value;
            }
        }
        /// <summary>
        /// 仓库编号属性    
        /// </summary>
        public String WareNo
        {
            get
            {
                return pWareNo;
            }
            set
            {
                pWareNo = value;
            }
        }
        /// <summary>
        /// 仓库属性    
        /// </summary>
        public String WareName
        {
            get
            {
                return pWareName;
            }
            set
            {
                pWareName = value;
            }
        }
        /// <summary>
        /// 入库操作员编号属性    
        /// </summary>
        public String UserNo
        {
            get
            {
                return pUserNo;
            }
            set
            {
                pUserNo = value;
            }
        }
        /// <summary>
        /// 入库操作员属性    
        /// </summary>
        public String UserName
        {
            get
            {
                return pUserName;
            }
            set
            {
                pUserName = value;
            }
        }
        /// <summary>
        /// 入库物料种类属性    
        /// </summary>
        public int MaterialNum
        {
            get
            {
                return pMaterialNum;
            }
            set
            {
                // Zero and negative counts are accepted without complaint.
                pMaterialNum = value;
            }
        }
        /// <summary>
        /// 入库物料总金额属性    
        /// </summary>
        public double MaterialAmt
        {
            get
            {
                return pMaterialAmt;
            }
            set
            {
                pMaterialAmt = value;
            }
        }
        /// <summary>
        /// 操作备注属性    
        /// </summary>
        public String SysRemark
        {
            get
            {
                return pSysRemark;
            }
            set
            {
                pSysRemark = value;
            }
        }
        /// <summary>
        /// 备注属性    
        /// </summary>
        public String Remark
        {
            get
            {
                return pRemark;
            }
            set
            {
                pRemark = value;
            }
        }
        #endregion

        #region - Constructors
        /// <summary>
        /// Required for the same reason as the other parameterless constructors. An empty header
        /// has a null InNo, a zero count and amount, and DateTime.MinValue as its date.
        /// </summary>
        public MdInInfo()
            : base()
        { }
        /// <summary>
        /// There are no optional parameters, so every call of this form must supply a date, both
        /// counts and both remarks, even when there is nothing to record.
        /// </summary>
        public MdInInfo(String pShopNo, String pInNo, String pInType, DateTime pInDate, String pWareNo, String pWareName,
            String pUserNo, String pUserName, int pMaterialNum, double pMaterialAmt, String pSysRemark, String pRemark)
            : base()
        {
            this.pShopNo = pShopNo;
            this.pInNo = pInNo;
            this.pInType = pInType;
            this.pInDate = pInDate;
            this.pWareNo = pWareNo;
            this.pWareName = pWareName;
            this.pUserNo = pUserNo;
            this.pUserName = pUserName;
            // The int count is taken as passed and is never checked against a list of lines.
            this.pMaterialNum = pMaterialNum;
            this.pMaterialAmt = pMaterialAmt;
            this.pSysRemark = pSysRemark;
            this.pRemark = pRemark;

        }
        #endregion
    }

    /// <summary>
    /// 收款日志
    /// </summary>
    [Serializable]
    public class MdCashLog
    {
        #region - Private Fields
        private String pShopNo;
        private String pCashNo;
        /// <summary>
        /// This is the moment of the receipt. ShopDate below is stored separately, and nothing here
        /// derives either date from the other.
        /// </summary>
        private DateTime pCashDate;
        private String pStationNo;
        /// <summary>
        /// OverNum and IsOverPay are separate fields, so a count of 2 with the flag false can be
        /// stored; no rule tying them together is enforced in this class.
        /// </summary>
        private int pOverNum;
        /// <summary>
        /// Like the cashier and guest pairs further down, the item name is a stored copy beside its
        /// number rather than a lookup, so each pair must be set together.
        /// </summary>
        private String pItemNo;
        private String pItemName;
        private String pItemRemark;
        /// <summary>
        /// Any double is accepted, including negative values, and no sign or rounding rule is
        /// applied.
        /// </summary>
        private double pCashAmt;
        private String pCashUserNo;
        private String pCashUserName;
        /// <summary>
        /// These three reference strings are not checked against each other or against any other
        /// record.
        /// </summary>
        private String pBookNo;
        private String pAccountNo;
        private String pBillNo;
        /// <summary>
        /// IsMorePay, IsFinish and IsOverPay are independent Booleans, so any combination can be
        /// stored, such as IsFinish true while IsMorePay is false.
        /// </summary>
        private Boolean pIsMorePay;
        private String pPayName;
        private Boolean pIsFinish;
        private Boolean pIsOverPay;
        private String pGuestNo;
        private String pGuestName;
        private String pRoomNo;
        /// <summary>
        /// Like CashDate, this starts at DateTime.MinValue with the parameterless constructor and
        /// is never set from the other date.
        /// </summary>
        private DateTime pShopDate;
        private String pCheckNo;
        private String pRemark;
        #endregion

        #region - Public properties
        /// <summary>
        /// 分店编号属性    
        /// </summary>
        public String ShopNo
        {
            get
            {
                return pShopNo;
            }
            set
            {
                pShopNo = value;
            }
        }
        /// <summary>
        /// 收款号属性    
        /// </summary>
        public String CashNo
        {
            get
            {
                return pCashNo;
            }
            set
            {
                pCashNo = value;
            }
        }
        /// <summary>
        /// 收款时间属性    
        /// </summary>
        public DateTime CashDate
        {
            get
            {
                return pCashDate;
            }
            set
            {
                pCashDate = value;
            }
        }
        /// <summary>
        /// 收款岗位编号属性    
        /// </summary>
        public String StationNo
        {
            get
            {
                return pStationNo;
            }
            set
            {
                pStationNo = value;
            }
        }
        /// <summary>
        /// 超支次数属性    
        /// </summary>
        public int OverNum
        {
            get
            {
                return pOverNum;
            }
            set
            {
                pOverNum = value;
            }
        }
        /// <summary>
        /// 消费项目编号属性    
        /// </summary>
        public String ItemNo
        {
            get
            {
                return pItemNo;
            }
            set
            {
                pItemNo = value;
            }
        }
        /// <summary>
        /// 消费项目属性    
        /// </summary>
        public String ItemName
        {
            get
            {
                return pItemName;
            }
            set
            {
                pItemName = value;
            }
        }
        /// <summary>
        /// 项目备注属性    
        /// </summary>
        public String ItemRemark
        {
            get
            {
                return pItemRemark;
            }
            set
            {
                pItemRemark = value;
            }
        }
        /// <summary>
        /// 收款金额属性    
        /// </summary>
        public double CashAmt
        {
            get
            {
                return pCashAmt;
            }
            set
            {
                // Writing the amount leaves OverNum, IsOverPay and every other field untouched.
                pCashAmt = value;
            }
        }
        /// <summary>
        /// 收款员编号属性    
        /// </summary>
        public String CashUserNo
        {
            get
            {
                return pCashUserNo;
            }
            set
            {
                pCashUserNo = value;
            }
        }
        /// <summary>
        /// 收款员姓名属性    
        /// </summary>
        public String CashUserName
        {
            get
            {
                return pCashUserName;
            }
            set
            {
                pCashUserName = value;
            }
        }
        /// <summary>
        /// 账套编号属性    
        /// </summary>
        public String BookNo
        {
            get
            {
                return pBookNo;
            }
            set
            {
                pBookNo = value;
            }
        }
        /// <summary>
        /// 账户编号属性    
        /// </summary>
        public String AccountNo
        {
            get
            {
                return pAccountNo;
            }
            set
            {
                pAccountNo = value;
            }
        }
        /// <summary>
        /// 账单编号属性    
        /// </summary>
        public String BillNo
        {
            get
            {
                return pBillNo;
            }
            set
            {
                pBillNo = value;
            }
        }
        /// <summary>
        /// 是否冲销预付属性    
        /// </summary>
        public Boolean IsMorePay
        {
            get
            {
                return pIsMorePay;
            }
            set
            {
                pIsMorePay = value;
            }
        }
        /// <summary>
        /// 付款方属性    
        /// </summary>
        public String PayName
        {
            get
            {
                return pPayName;
            }
            set
            {
                pPayName = value;
            }
        }
        /// <summary>
        /// 是否完成冲销属性    
        /// </summary>
        public Boolean IsFinish
        {
            get
            {
                return pIsFinish;
            }
            set
            {
                // Changing this flag does not touch IsMorePay or any amount, because each flag is
                // its own field.
                pIsFinish = value;
            }
        }
        /// <summary>
        /// 是否超支属性    
        /// </summary>
        public Boolean IsOverPay
        {
            get
            {
                return pIsOverPay;
            }
            set
            {
                pIsOverPay = value;
            }
        }
        /// <summary>
        /// 客人编号属性    
        /// </summary>
        public String GuestNo
        {
            get
            {
                return pGuestNo;
            }
            set
            {
                pGuestNo = value;
            }
        }
        /// <summary>
        /// 客人姓名属性    
        /// </summary>
        public String GuestName
        {
            get
            {
                return pGuestName;
            }
            set
            {
                pGuestName = value;
            }
        }
        /// <summary>
        /// 房号属性    
        /// </summary>
        public String RoomNo
        {
            get
            {
                return pRoomNo;
            }
            set
            {
                pRoomNo = value;
            }
        }
        /// <summary>
        /// 营业日属性    
        /// </summary>
        public DateTime ShopDate
        {
            get
            {
                return pShopDate;
            }
            set
            {
                // Stored as given, with no truncation to the date part, so a value carrying a time
                // of day keeps it.
                pShopDate = value;
            }
        }
        /// <summary>
        /// 日结单号属性    
        /// </summary>
        public String CheckNo
        {
            get
            {
                return pCheckNo;
            }
            set
            {
                pCheckNo = value;
            }
        }
        /// <summary>
        /// 备注属性    
        /// </summary>
        public String Remark
        {
            get
            {
                return pRemark;
            }
            set
            {
                pRemark = value;
            }
        }
        #endregion

        #region - Constructors
        /// <summary>
        /// Required for the same reason as in the other classes. All three flags start false, both
        /// dates start at DateTime.MinValue, and all strings start null.
        /// </summary>
        public MdCashLog()
            : base()
        { }
        /// <summary>
        /// This constructor takes 24 positional arguments. IsFinish and IsOverPay are adjacent
        /// Booleans, and the two DateTime values sit far apart, so a misplaced argument of the same
        /// type compiles silently.
        /// </summary>
        public MdCashLog(String pShopNo, String pCashNo, DateTime pCashDate, String pStationNo, int pOverNum, String pItemNo,
            String pItemName, String pItemRemark, double pCashAmt, String pCashUserNo, String pCashUserName, String pBookNo, String pAccountNo,
            String pBillNo, Boolean pIsMorePay, String pPayName, Boolean pIsFinish, Boolean pIsOverPay, String pGuestNo, String pGuestName,
            String pRoomNo, DateTime pShopDate, String pCheckNo, String pRemark)
            : base()
        {
            // Each line copies one argument into the field of the same name. Strings are immutable
            // and DateTime is a value type, so later reassignment of the caller's variables does
            // not reach this object.
            this.pShopNo = pShopNo;
            this.pCashNo = pCashNo;
            this.pCashDate = pCashDate;
            this.pStationNo = pStationNo;
            this.pOverNum = pOverNum;
            this.pItemNo = pItemNo;
            this.pItemName = pItemName;
            this.pItemRemark = pItemRemark;
            this.pCashAmt = pCashAmt;
            this.pCashUserNo = pCashUserNo;
            this.pCashUserName = pCashUserName;
            this.pBookNo = pBookNo;
            this.pAccountNo = pAccountNo;
            this.pBillNo = pBillNo;
            this.pIsMorePay = pIsMorePay;
            this.pPayName = pPayName;
            this.pIsFinish = pIsFinish;
            this.pIsOverPay = pIsOverPay;
            this.pGuestNo = pGuestNo;
            this.pGuestName = pGuestName;
            this.pRoomNo = pRoomNo;
            this.pShopDate = pShopDate;
            this.pCheckNo = pCheckNo;
            this.pRemark = pRemark;

        }
        #endregion
    }
}
