using System;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components;


namespace C1.Blazor.Core
{
    public class C1InputEventArgs : EventArgs
    {
        internal C1InputEventArgs(MouseEventArgs originalArgs)
        {
            OriginalEventArgs = originalArgs;

            PointerDeviceType = GetPointerType(originalArgs);
        }

        public MouseEventArgs OriginalEventArgs
        {
            get;
            private set;
        }


        public bool Handled
        {
            get
            {
                return GetIsHandled(this.OriginalEventArgs);
            }
            set
            {
                SetIsHandled(this.OriginalEventArgs, value);
            }
        }


        /// <summary>
        /// Identifies the device type that generated an input event.
        /// </summary>
        public C1PointerDeviceType PointerDeviceType
        {
            get;
            private set;
        }

        public C1Point GetPosition(ComponentBase relativeTo)
        {
            return GetPosition(OriginalEventArgs, relativeTo);
        }

        public bool IsShiftPressed => KeyboardEx.IsMouseShiftPressed(OriginalEventArgs);
        public bool IsCtrlPressed => KeyboardEx.IsMouseCtrlPressed(OriginalEventArgs);

      public static C1Point GetPosition(MouseEventArgs args, ComponentBase relativeTo)
        {
            return new C1Point();
        }

        /// <summary>
        /// Gets the type of the pointer device that is associated with the event.
        /// </summary>
        /// <param name="originalArgs"></param>
        /// <returns></returns>
        public static C1PointerDeviceType GetPointerType(MouseEventArgs originalArgs)
        {
            if (originalArgs is PointerEventArgs pointerArgs)
            {
                if (pointerArgs.PointerType == "mouse")
                    return C1PointerDeviceType.Mouse;
                if (pointerArgs.PointerType == "pen")
                    return C1PointerDeviceType.Pen;
                if (pointerArgs.PointerType == "touch")
                    return C1PointerDeviceType.Touch;
                return C1PointerDeviceType.Mouse;
            }

            // If none of the above options are aplicable we return the default mouse device
            return C1PointerDeviceType.Mouse;
        }

        public static bool GetIsHandled(MouseEventArgs e)
        {
            return false;
        }

        internal static C1Point GetDeltaTranslation(MouseEventArgs e)
        {
            return new C1Point();
        }

        internal static C1Point GetDeltaScale(MouseEventArgs e)
        {
            throw new InvalidOperationException();
        }

        internal static C1Point GetCumulativeScale(MouseEventArgs e)
        {
            throw new InvalidOperationException();
        }

        public static void SetIsHandled(MouseEventArgs e, bool handled)
        {
        }

        internal static C1Point GetVelocity(MouseEventArgs e)
        {
            return new C1Point();
        }

        internal static bool GetIsInertial(MouseEventArgs e)
        {
            return false;
        }

        internal static double GetDefaultThreshold(C1PointerDeviceType deviceType)
        {
            switch (deviceType)
            {
                case C1PointerDeviceType.Mouse:
                    return MOUSE_THRESHOLD;
                case C1PointerDeviceType.Touch:
                    return TOUCH_THRESHOLD;
                case C1PointerDeviceType.Pen:
                    return PEN_THRESHOLD;
            }
            return MOUSE_THRESHOLD; // Same as mouse
        }

        private const double MOUSE_THRESHOLD = 3;
        private const double PEN_THRESHOLD = 6;
        private const double TOUCH_THRESHOLD = 12;

        internal static bool IsRightButtonDown(MouseEventArgs e)
        {
            return false;
        }
        internal static bool GetIsBarrelButtonDown(MouseEventArgs e)
        {
            return false;
        }
    }

    /// <summary>
    /// Provides data for tap gesture related input events.
    /// </summary>
    public class C1TappedEventArgs : C1InputEventArgs
    {
        public C1TappedEventArgs(MouseEventArgs originalArgs, bool isRightTapped = false, bool isDown = true, bool isBarrelButtonDown = false)
          : base(originalArgs)
        {  
            IsRightTapped = isRightTapped;
            IsDown = isDown;
            IsBarrelButtonDown = isBarrelButtonDown;
        }

        /// <summary>
        /// Gets a value indicating whether there was a right-tap (equal to right-click) event.
        /// </summary>
        public bool IsRightTapped { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the tap was on a pointer device.
        /// </summary>
        public bool IsDown { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the first barrel button of a pen pointer device was pressed at the time of the tap.
        /// </summary>
        public bool IsBarrelButtonDown { get; private set; }

    }
}
