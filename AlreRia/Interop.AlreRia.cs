/*
 * Declares a COM interface that managed code calls through a runtime-created wrapper around an
 * external component, so no member has a managed body. Each member carries a dispatch ID that
 * routes the call to the matching COM member. Strings cross as BSTRs, and most members are
 * write-only setters that take their value by reference.
 */
namespace AlreRia
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	
	/// <summary>
	/// ComImport marks the interface as defined by COM, and TypeIdentifier lets the runtime treat
	/// it as equivalent to any other declaration with this GUID, so the GUID must stay exactly as
	/// written for calls to bind.
	/// </summary>
	[ComImport, TypeIdentifier, Guid("5891460D-6F98-4D9A-8734-7BA48C23C224")]
	public interface _Invoice
	{
		/// <summary>
		/// DocType is passed by reference, so the component may change it. TUser and
		/// pstrDocumentNumber are optional and take the defaults declared in their attributes, and
		/// C# lets callers omit ref on COM calls like this one. The BSTR result is converted to a
		/// managed string.
		/// </summary>
		[DispId(1610809389), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string ImportDocument([In, Out] ref short DocType, [In, Out, Optional, DefaultParameterValue((short)0)] ref short TUser, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string pstrDocumentNumber);
		[DispId(1610809390), MethodImpl(MethodImplOptions.InternalCall)]
		void AddLines();
		[DispId(1610809391), MethodImpl(MethodImplOptions.InternalCall)]
		void SetAuthCode([In, MarshalAs(UnmanagedType.BStr)] string pstrAuthCode);
		/// <summary>
		/// Returns a 16-bit status whose meaning is set by the component, not by this declaration.
		/// </summary>
		[DispId(1610809392), MethodImpl(MethodImplOptions.InternalCall)]
		short SetDataPath([In, MarshalAs(UnmanagedType.BStr)] string pstrDataPath);
		/// <summary>
		/// Unlike the setters below, this property can also be read; the getter and setter share
		/// one dispatch ID.
		/// </summary>
		[DispId(1745027114)]
		string pDocumentNumber { [DispId(1745027114), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [DispId(1745027114), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]
			set; }
		/// <summary>
		/// The set_ name and the SpecialName flag mark this as the setter of a write-only COM
		/// property. The value is passed by reference as a BSTR.
		/// </summary>
		[DispId(1745027113), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pCustomerCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		/// <summary>
		/// A set-only indexer keyed by a 16-bit index. IndexerName makes its compiled name
		/// pMessage, so the name matches the COM member.
		/// </summary>
		[IndexerName("pMessage")]
		[DispId(1745027112)]
		string this[[In] short pintIndex] { [DispId(1745027112), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)]
			set; }
		/// <summary>
		/// Takes an index and a value like the indexer above, but it is declared as a setter
		/// method, and the value is passed in rather than by reference.
		/// </summary>
		[DispId(1745027111), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pDeliveryAddress([In] short pintIndex, [In, MarshalAs(UnmanagedType.BStr)] string p1);
		[DispId(1745027110), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pTelephone([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		[DispId(1745027109), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pContact([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		[DispId(1745027108), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pFax([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		[DispId(1745027107), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pInvoiceDeleted([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		[DispId(1745027106), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pInvoicePrintStatus([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		[DispId(1745027105), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pDate([In, Out] ref DateTime value);
		[DispId(1745027104), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pOrderNumber([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		/// <summary>
		/// byte is unsigned, so the value ranges from 0 to 255.
		/// </summary>
		[DispId(1745027103), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pExclusive([In, Out] ref byte value);
		[DispId(1745027102), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pDiscountPercent([In, Out] ref double value);
		[DispId(1745027100), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pSalesmanCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		/// <summary>
		/// short is a signed 16-bit value, so it ranges from -32768 to 32767.
		/// </summary>
		[DispId(1745027099), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pTerms([In, Out] ref short value);
		[DispId(1745027098), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pCostCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		[DispId(1745027097), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pQuoteClosingDate([In, Out] ref DateTime value);
		[DispId(1745027096), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesCostCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		[DispId(1745027095), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesDiscountType([In, Out] ref short value);
		[DispId(1745027094), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesUnit([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		[DispId(1745027093), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesCostPrice([In, Out] ref double value);
		[DispId(1745027091), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesQty([In, Out] ref double value);
		[DispId(1745027089), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesInclusivePrice([In, Out] ref double value);
		[DispId(1745027088), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesTaxType([In, Out] ref short value);
		/// <summary>
		/// The header discount is a double, but this line discount is a short, so a fractional
		/// percentage cannot be passed here.
		/// </summary>
		[DispId(1745027087), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesDiscountPercentage([In, Out] ref short value);
		[DispId(1745027086), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesProductCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		[DispId(1745027085), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesDescription([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
		[DispId(1745027084), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesSearchType([In, Out] ref byte value);
		[DispId(1745027083), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		void set_pLinesMultiStore([In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
	}
}
