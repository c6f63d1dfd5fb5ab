/*
 * Planning line view models share two layers here. The non-generic base gives record lists one
 * common type and holds the fixed flag. The generic layer owns the line model and derives the
 * count state from its nullable EnregistrementCount. A new line starts fixed exactly when its
 * count is already known. SetEnregistrementCount updates the count and the flag and notifies every
 * property that depends on them.
 */
using System;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public abstract class PlanningLineViewModelBase : ViewModelBase
    {
        private bool m_IsFixed;
        public bool IsFixed
        {
            get
            {
                return m_IsFixed;
            }
            set
            {
                if (value != m_IsFixed)
                {
                    m_IsFixed = value;
                    OnPropertyChanged("IsFixed");
                    // The link text shows "(en cours)" depending on this flag, so it is notified
                    // too.
                    OnPropertyChanged("EnregistrementLinkText"); // "(en cours)"
                }
            }
        }

        public abstract void SetEnregistrementCount(int enregistrementCount, bool isFixed);

        public abstract bool IsEnregistrementCountDefined { get; }

        public abstract bool HasEnregistrements { get; }

        public abstract string EnregistrementLinkText { get; }

        public abstract int NumeroLH { get; protected set; }
    }

    public abstract class PlanningLineViewModelBase<T> : PlanningLineViewModelBase
            where T : LineBase
    {
        protected readonly T m_Line;

        public PlanningLineViewModelBase(T line)
        {
            m_Line  = line;
            // The count check reads m_Line, so the model must be assigned first.
            IsFixed = IsEnregistrementCountDefined;
        }

        internal T Line
        {
            get
            {
                return m_Line;
            }
        }

        public sealed override void SetEnregistrementCount(int enregistrementCount, bool isFixed)
        {
            m_Line.EnregistrementCount = enregistrementCount;
            // The IsFixed setter notifies the link text only when the flag changes. The explicit
            // notification below covers an unchanged flag with a new count.
            IsFixed                    = isFixed;
            OnPropertyChanged("EnregistrementLinkText");
            OnPropertyChanged("HasEnregistrements");
            OnPropertyChanged("IsEnregistrementCountDefined");
        }

        public override string EnregistrementLinkText
        {
            get
            {
                if (m_Line.EnregistrementCount.HasValue)
                {
                    if (IsFixed)
                    {
                        return String.Format("{0}", m_Line.EnregistrementCount);
                    }
                    else
                    {
                        return String.Format("{0} (en cours)", m_Line.EnregistrementCount);
                    }
                }
                else
                {
                    return "en cours...";
                }
            }
        }

        public sealed override bool HasEnregistrements
        {
            get
            {
                // The && stops Value from being read when there is no count. A count of 0 gives
                // false.
                return IsEnregistrementCountDefined && m_Line.EnregistrementCount.Value > 0;
            }
        }

        public sealed override bool IsEnregistrementCountDefined
        {
            get
            {
                return m_Line.EnregistrementCount.HasValue;
            }
        }
    }
}
