/*
 * Declares the managed shapes used to talk to a COM component: four integer enums with fixed
 * GUIDs, ten event delegate types, and an IDispatch event interface whose ten methods carry
 * DispIds 201 to 210. Each delegate has the same signature as one interface method, so a managed
 * handler written for a delegate can stand behind the matching interface call. Nothing here holds
 * state; the GUIDs, member values and DispIds are what define the contract across the COM
 * boundary.
 */
namespace Vehicle_Login
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID gives the enum a fixed identity for COM. The explicit member values are the
    /// integers that actually cross the boundary, so renumbering a member changes what it means to
    /// the other side.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("DAF09447-8014-447A-B289-8B2B06886A96")]
    public enum TxMouseButton
    {
        
        mbLeft = 0,
        
        mbRight = 1,
        
        mbMiddle = 2,
    }
    
    /// <summary>
    /// As with the other enums, only the numeric value travels; here 0, 1 and 2 are the three
    /// accepted scale settings.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2D8915AD-FE37-4417-86C0-3E776A5C7363")]
    public enum TxPrintScale
    {
        
        poNone = 0,
        
        poProportional = 1,
        
        poPrintToFit = 2,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("A1263888-69F0-4973-9C08-51CB33C52F97")]
    public enum TxActiveFormBorderStyle
    {
        
        afbNone = 0,
        
        afbSingle = 1,
        
        afbSunken = 2,
        
        afbRaised = 3,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("1201CD96-AC90-4B5C-9380-EBF81EC1AC25")]
    public enum TxPopupMode
    {
        
        pmNone = 0,
        
        pmAuto = 1,
        
        pmExplicit = 2,
    }
    
    /// <summary>
    /// ComVisible(false) keeps this delegate type out of what COM sees, so it serves only managed
    /// handlers. It matches the argument-free OnActivate event method.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAC_VehicleEvents_OnActivateEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAC_VehicleEvents_OnClickEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAC_VehicleEvents_OnCreateEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAC_VehicleEvents_OnDblClickEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAC_VehicleEvents_OnDeactivateEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAC_VehicleEvents_OnDestroyEventHandler();
    
    /// <summary>
    /// Key is passed by reference with both In and Out. A handler receives the key code, and any
    /// value it assigns is copied back to the caller once it returns.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAC_VehicleEvents_OnKeyPressEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Key);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAC_VehicleEvents_OnMouseEnterEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAC_VehicleEvents_OnMouseLeaveEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAC_VehicleEvents_OnPaintEventHandler();
    
    /// <summary>
    /// ComImport with InterfaceIsIDispatch means calls on this interface arrive through IDispatch
    /// and are identified by DispId, not by method name or slot order. Methods may therefore be
    /// listed in any order, but each DispId must stay unique and unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("EB14418C-EFC6-41AC-BA54-F87E753F9169")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAC_VehicleEvents
    {
        
        /// <summary>
        /// PreserveSig stops the runtime from turning a failure result into an exception.
        /// InternalCall marks the body as supplied by the runtime rather than by managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        void OnActivate();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        void OnClick();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        void OnCreate();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        void OnDblClick();
        
        /// <summary>
        /// OnDestroy takes DispId 205 and OnDeactivate 206, the reverse of their delegate
        /// declaration order. Dispatch follows these numbers, so that ordering has no effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        void OnDestroy();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        void OnDeactivate();
        
        /// <summary>
        /// The short is marshalled in and back out, so an implementation that changes Key hands the
        /// new value back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        void OnKeyPress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short Key);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        void OnMouseEnter();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        void OnMouseLeave();
        
        /// <summary>
        /// DispId 210 is the highest used here. Any new event needs a number not already taken, or
        /// it would collide with an existing method under IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        void OnPaint();
    }
}
