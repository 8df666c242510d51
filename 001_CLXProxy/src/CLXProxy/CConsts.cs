namespace CLXProxy {
    public class CConsts {
        public enum EClientType {
            CLX,   // CalcuLuX
            PHM,   // Photometrics
            EVP    // EvalPrep
        };

        // Extended type definition of Product Selector
        public enum EFileDataType {
            /// <summary>
            /// The position of each member is the numeric type code passed to GetLuminaireFileData,
            /// so XPHL must stay eighth (value 7); do not reorder or insert.
            /// </summary>
            Eulumdat,
            IES,
            Itable,
            LTLI,
            Phillum,
            TM14,
            ROLF,
            XPHL
        }
    }
}
