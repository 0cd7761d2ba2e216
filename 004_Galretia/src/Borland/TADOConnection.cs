/*
 * Wraps a COM connection object as a component. Most property getters and setters forward to
 * ConnectionObject and convert enum ordinals to and from OLE values through the VclADODB tables.
 * Several setters call CheckInactive first, so an open design-time connection is closed before a
 * connection-level setting changes. The constructor creates the object and advises this instance
 * on its connection point, so the explicit ConnectionEventsVt members receive its callbacks; each
 * one forwards to a protected method that converts the status for the matching user handler and
 * writes the handler's choice back. Registered datasets and standalone commands are detached by
 * ClearRefs, and CheckDisconnect closes the connection once no dataset is active, no transaction
 * is open and KeepConnection is false.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;

namespace Borland {
    /// <summary>
    /// Component holding one COM _Connection in FConnectionObject; every live read and write goes
    /// through that field, so it must be non-null from construction until Destroy.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("Borland.VclADODB")]
    public class TADOConnection : Borland.Vcl.TCustomConnection, Borland.Vcl.ConnectionEventsVt {
        /// <summary>
        /// Bit masks tested against ComponentState: the loading bit stops CheckDisconnect from
        /// closing, the writing bit makes GetConnectionString return the cached string, and the
        /// designing bit lets CheckInactive close an open connection.
        /// </summary>
        private const int csLoadingFlag = 1;
        private const int csWritingFlag = 4;
        private const int csDesigningFlag = 16;
        /// <summary>
        /// Standalone TADOCommand clients added by RegisterClient; commands whose owner is a
        /// TCustomADODataSet are never stored here. Created in the constructor and freed in
        /// Destroy.
        /// </summary>
        internal Borland.Vcl.TList FCommands;
        /// <summary>
        /// Set by the constructor and by SetConnectionObject, and cleared in Destroy;
        /// ConnectionPoint casts whatever this holds at the moment of the call.
        /// </summary>
        internal _Connection FConnectionObject;
        /// <summary>
        /// Advise cookie for the current object's connection point; it must be passed back to
        /// Unadvise on the same object, and Destroy unadvises only when it is positive.
        /// </summary>
        internal int FConnEventsID;
        /// <summary>
        /// Copy of the last value accepted by SetConnectionString, returned instead of the live
        /// string while the component is being written and is connected.
        /// </summary>
        internal String FConnectionString;
        /// <summary>
        /// Default database kept while disconnected; DoConnect applies it after opening, and
        /// GetDefaultDatabase returns it only when not connected.
        /// </summary>
        internal String FDefaultDatabase;
        /// <summary>
        /// FUserID and FPassword hold credentials only for the duration of Open(UserID, Password),
        /// which resets both to "" afterwards; DoConnect passes them to the object's Open.
        /// </summary>
        internal String FUserID;
        internal String FPassword;
        /// <summary>
        /// Stored only on this side and translated through ConnectOptionValues when DoConnect opens
        /// the object.
        /// </summary>
        internal TConnectOption FConnectOptions;
        /// <summary>
        /// Cached isolation level; GetIsolationLevel compares it with the live value and keeps it
        /// in step.
        /// </summary>
        internal TIsolationLevel FIsolationLevel;
        /// <summary>
        /// Transaction nesting level: BeginTrans sets it from the object's return value, and
        /// CommitTrans and RollbackTrans decrement it without going below zero; InTransaction is
        /// true while it is above zero.
        /// </summary>
        internal int FTransactionLevel;
        internal bool FKeepConnection;
        /// <summary>
        /// User handlers for the connection events; each callback method runs its handler only when
        /// the field is non-null.
        /// </summary>
        internal TBeginTransCompleteEvent FOnBeginTransComplete;
        internal TConnectErrorEvent FOnConnectComplete;
        internal TConnectErrorEvent FOnCommitTransComplete;
        internal TConnectErrorEvent FOnRollbackTransComplete;
        internal TDisconnectEvent FOnDisconnect;
        internal TInfoMessageEvent FOnInfoMessage;
        internal TWillConnectEvent FOnWillConnect;
        internal TExecuteCompleteEvent FOnExecuteComplete;
        internal TWillExecuteEvent FOnWillExecute;
        /// <summary>
        /// Detaches every registered command and dataset by setting its Connection to null. Both
        /// loops always take item 0 and re-read the count, so they rely on that assignment
        /// unregistering the client and shrinking the list before the next pass.
        /// </summary>
        internal void ClearRefs() {
            if (FCommands != null) {
                while (FCommands.Count > 0) {
                    (FCommands.get_Items(0) as TADOCommand).Connection = null;
                }
            }
            while (this.DataSetCount > 0) {
                this.get_DataSets(0).Connection = null;
            }
        }
        /// <summary>
        /// Stored test for Provider: the literal passed to the helper depends on Connected
        /// ("MSDASQL.1" while open, "MSDASQL" otherwise), and the result is true when the helper
        /// returns nonzero.
        /// </summary>
        internal bool IsProviderStored() {
            bool result;
            if (this.Connected) {
                result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.get_Provider(), "MSDASQL.1") != 0;
            } else {
                result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.get_Provider(), "MSDASQL") != 0;
            }
            return result;
        }
        /// <summary>
        /// Backs stored_DefaultDatabase by passing the cached name and an empty string to the same
        /// helper; the result is true on a nonzero return.
        /// </summary>
        internal bool IsDefaultDatabaseStored() {
            return Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FDefaultDatabase, "") != 0;
        }
        /// <summary>
        /// Narrows the base class's dataset to TCustomADODataSet with an explicit cast, which
        /// throws InvalidCastException for any other dataset type.
        /// </summary>
        internal TCustomADODataSet GetADODataSet(int Index) {
            return (TCustomADODataSet)this.GetDataSet(Index);
        }
        /// <summary>
        /// Turns the connection's Attributes mask into a set. For each value from xaCommitRetaining
        /// to xaAbortRetaining, the matching XactAttributeValues entry is ANDed with the mask, and
        /// on any shared bit the bit numbered by that value's ordinal is set in the result. For
        /// example, a match at ordinal 1 adds 1 &lt;&lt; 1 = 2. A mask of 0 skips the loop and
        /// yields the empty set.
        /// </summary>
        internal TXactAttributes GetAttributes() {
            int ld;
            TXactAttribute ww;
            TXactAttributes result = default(TXactAttributes);
            ld = this.ConnectionObject.Attributes;
            if (ld != 0) {
                for (ww = TXactAttribute.xaCommitRetaining; ww <= TXactAttribute.xaAbortRetaining; ww = (TXactAttribute)((byte)ww + 1)) {
                    // The ordinal < 8 guard keeps the shift within the byte that holds the set.
                    if (((int)Borland.Units.VclADODB.XactAttributeValues[(int)(byte)ww] & ld) != 0 && (byte)ww < 8) {
                        result = (TXactAttributes)((byte)result | (1 << (byte)ww));
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// The "as" cast yields null when the item at Index is not a TADOCommand.
        /// </summary>
        internal TADOCommand GetCommand(int Index) {
            return FCommands.get_Items(Index) as TADOCommand;
        }
        internal int GetCommandCount() {
            return FCommands.Count;
        }
        internal int GetCommandTimeout() {
            return this.ConnectionObject.CommandTimeout;
        }
        /// <summary>
        /// While the component is being written and is connected, returns the value last set
        /// through SetConnectionString instead of what the open object reports; in every other case
        /// the live ConnectionString is read.
        /// </summary>
        internal String GetConnectionString() {
            String result;
            if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & csWritingFlag) != 0 && this.Connected) {
                result = FConnectionString;
            } else {
                result = this.ConnectionObject.ConnectionString;
            }
            return result;
        }
        internal int GetConnectionTimeout() {
            return this.ConnectionObject.ConnectionTimeout;
        }
        internal TCursorLocation GetCursorLocation() {
            // OleEnumToOrd finds the ordinal whose CursorLocationValues entry matches the object's
            // value, and that ordinal is cast back to the enum.
            return (TCursorLocation)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.CursorLocationValues, this.ConnectionObject.CursorLocation));
        }
        /// <summary>
        /// When connected, reads the live name. Any exception from that read is caught: the
        /// unwrapped exception object is placed in the helper static and cleared again, and the
        /// result stays null, the default for String. When disconnected, returns the cached
        /// FDefaultDatabase.
        /// </summary>
        internal String GetDefaultDatabase() {
            String result = default(String);
            if (this.Connected) {
                try {
                    result = this.ConnectionObject.DefaultDatabase;
                } catch (Exception ex) {
                    {
                        // Non-Exception objects thrown from other languages arrive wrapped in
                        // RuntimeWrappedException; the original object is taken out so one form is
                        // handled.
                        Object E = (ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex);
                        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
                        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                    }
                }
            } else {
                result = FDefaultDatabase;
            }
            return result;
        }
        /// <summary>
        /// Keeps FIsolationLevel in step with the object. If the table entry for the cached ordinal
        /// equals the live value, the cached ordinal is returned unchanged. Otherwise the live
        /// value is mapped back to an ordinal, which is cached and returned. Because the cached
        /// entry is checked first, the cached choice survives when two ordinals share one OLE
        /// value.
        /// </summary>
        internal TIsolationLevel GetIsolationLevel() {
            uint lo;
            TIsolationLevel result;
            lo = this.ConnectionObject.IsolationLevel;
            if (Borland.Units.VclADODB.IsolationLevelValues[(int)(byte)(this.FIsolationLevel)] == lo) {
                result = this.FIsolationLevel;
            } else {
                result = (TIsolationLevel)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.IsolationLevelValues, lo));
                this.FIsolationLevel = result;
            }
            return result;
        }
        internal TConnectMode GetMode() {
            return (TConnectMode)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.ConnectModeValues, this.ConnectionObject.Mode));
        }
        internal Borland.Vcl.Properties GetProperties() {
            return this.ConnectionObject.Properties;
        }
        internal String GetProvider() {
            return this.ConnectionObject.Provider;
        }
        internal TObjectStates GetState() {
            // GetStates converts the object's raw State value into the TObjectStates set.
            return Borland.Units.VclADODB.GetStates(this.ConnectionObject.State);
        }
        internal String GetVersion() {
            return this.ConnectionObject.Version;
        }
        /// <summary>
        /// Builds the OLE mask by adding the XactAttributeValues entry of each ordinal whose bit is
        /// set in Value. An empty set skips the loop, so 0 is written. The mask is written whether
        /// or not the connection is open.
        /// </summary>
        internal void SetAttributes([In] TXactAttributes Value) {
            TXactAttribute ww;
            uint lv = 0;
            if (Value != default(TXactAttributes)) {
                for (ww = TXactAttribute.xaCommitRetaining; ww <= TXactAttribute.xaAbortRetaining; ww = (TXactAttribute)((byte)ww + 1)) {
                    if ((byte)ww < 8 && ((byte)Value & (1 << (byte)ww)) != 0) {
                        lv += Borland.Units.VclADODB.XactAttributeValues[(int)(byte)(ww)];
                    }
                }
            }
            this.ConnectionObject.Attributes = (int)(lv);
        }
        internal void SetCommandTimeout([In] int Value) {
            this.ConnectionObject.CommandTimeout = Value;
        }
        /// <summary>
        /// Acts only when the helper returns nonzero for the current and new strings. CheckInactive
        /// then may close a design-time connection, and the object is updated before the cached
        /// copy, so an exception from the object's setter leaves the cache unchanged.
        /// </summary>
        internal void SetConnectionString([In] String Value) {
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.ConnectionString, Value) != 0) {
                this.CheckInactive();
                this.ConnectionObject.ConnectionString = Value;
                FConnectionString = Value;
            }
        }
        /// <summary>
        /// Skips equal values; otherwise CheckInactive runs before the new timeout reaches the
        /// object.
        /// </summary>
        internal void SetConnectionTimeout([In] int Value) {
            if (this.ConnectionTimeout != Value) {
                this.CheckInactive();
                this.ConnectionObject.ConnectionTimeout = Value;
            }
        }
        internal void SetCursorLocation([In] TCursorLocation Value) {
            // Writes the table entry for the ordinal straight through, with no change test and no
            // CheckInactive.
            this.ConnectionObject.CursorLocation = Borland.Units.VclADODB.CursorLocationValues[(int)(byte)(Value)];
        }
        /// <summary>
        /// Compares against the getter, which reads the live name when connected and the cache
        /// otherwise. On a change the cache is always updated, but the object is written only when
        /// connected; a disconnected value waits for DoConnect.
        /// </summary>
        internal void SetDefaultDatabase([In] String Value) {
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.get_DefaultDatabase(), Value) != 0) {
                FDefaultDatabase = Value;
                if (this.Connected) {
                    this.ConnectionObject.DefaultDatabase = Value;
                }
            }
        }
        /// <summary>
        /// Writes the object first and the cache second, so the next GetIsolationLevel takes its
        /// fast path unless the object reports a different value.
        /// </summary>
        internal void SetIsolationLevel([In] TIsolationLevel Value) {
            this.ConnectionObject.IsolationLevel = Borland.Units.VclADODB.IsolationLevelValues[(int)(byte)(Value)];
            this.FIsolationLevel = Value;
        }
        /// <summary>
        /// Compares against GetMode, which maps the live OLE value back to an ordinal, so only a
        /// real change calls CheckInactive and writes the table value.
        /// </summary>
        internal void SetMode([In] TConnectMode Value) {
            if (this.Mode != Value) {
                this.CheckInactive();
                this.ConnectionObject.Mode = Borland.Units.VclADODB.ConnectModeValues[(int)(byte)(Value)];
            }
        }
        internal void SetProvider([In] String Value) {
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.get_Provider(), Value) != 0) {
                this.CheckInactive();
                this.ConnectionObject.Provider = Value;
            }
        }
        /// <summary>
        /// Changes only the cached field after CheckInactive; the new options take effect at the
        /// next DoConnect.
        /// </summary>
        internal void SetConnectOptions([In] TConnectOption Value) {
            if (this.ConnectOptions != Value) {
                this.CheckInactive();
                FConnectOptions = Value;
            }
        }
        internal bool GetInTransaction() {
            return FTransactionLevel > 0;
        }
        /// <summary>
        /// CheckInactive runs even when Value is null, and a null Value then leaves the current
        /// object in place. Unadvise must come before the field changes, because ConnectionPoint
        /// acts on the object the field holds and the old cookie belongs to the old object. Advise
        /// then stores the new object's cookie.
        /// </summary>
        internal void SetConnectionObject([In] _Connection Value) {
            this.CheckInactive();
            if (Value != null) {
                this.ConnectionPoint().Unadvise(FConnEventsID);
                FConnectionObject = Value;
                this.ConnectionPoint().Advise(this, out FConnEventsID);
            }
        }
        /// <summary>
        /// Rechecks disconnection on every change, so switching KeepConnection to false can close
        /// the connection at once when no dataset is active and no transaction is open.
        /// </summary>
        internal void SetKeepConnection([In] bool Value) {
            if (FKeepConnection != Value) {
                FKeepConnection = Value;
                this.CheckDisconnect();
            }
        }
        /// <summary>
        /// Casts the current ConnectionObject to IConnectionPointContainer and looks up the point
        /// for IID_ConnectionEvents. Advise and Unadvise both go through this, so they always act
        /// on the object the field holds at that moment.
        /// </summary>
        protected internal Borland.Vcl.IConnectionPoint ConnectionPoint() {
            Borland.Vcl.IConnectionPoint result;
            Guid IID_ConnectionEvents = new Guid("{00000400-0000-0010-8000-00AA006D2EA4}");
            Borland.Vcl.IConnectionPointContainer EConnectionPointContainer;
            EConnectionPointContainer = (Borland.Vcl.IConnectionPointContainer)this.ConnectionObject;
            EConnectionPointContainer.FindConnectionPoint(IID_ConnectionEvents, out result);
            return result;
        }
        /// <summary>
        /// Pattern shared by the event methods: only when a handler is assigned, the OLE status is
        /// mapped to a TEventStatus ordinal, passed by reference, and the handler's possibly
        /// changed value is mapped back into adStatus. With no handler, adStatus is returned
        /// exactly as received.
        /// </summary>
        protected internal void InfoMessage([In] Borland.Vcl.Error pError, [Borland.Vcl.TOleEnum] ref uint adStatus, [In] _Connection pConnection) {
            TEventStatus lv;
            if (FOnInfoMessage != null) {
                lv = (TEventStatus)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus));
                FOnInfoMessage(this, pError, ref lv);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)(byte)(lv)];
            }
        }
        /// <summary>
        /// The explicit ConnectionEventsVt members are what the advised connection point calls;
        /// each one only forwards to the protected method of the same name.
        /// </summary>
        void Borland.Vcl.ConnectionEventsVt.InfoMessage(Borland.Vcl.Error pError, ref uint adStatus, _Connection pConnection) {
            this.InfoMessage(pError, ref adStatus, pConnection);
        }
        /// <summary>
        /// TransactionLevel reaches the handler unchanged; FTransactionLevel is not touched here,
        /// since only BeginTrans sets it.
        /// </summary>
        protected internal void BeginTransComplete(int TransactionLevel, [In] Borland.Vcl.Error pError, [Borland.Vcl.TOleEnum] ref uint adStatus, [In] _Connection pConnection) {
            TEventStatus lv;
            if (this.FOnBeginTransComplete != null) {
                lv = (TEventStatus)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus));
                this.FOnBeginTransComplete(this, TransactionLevel, pError, ref lv);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)(byte)(lv)];
            }
        }
        void Borland.Vcl.ConnectionEventsVt.BeginTransComplete(int TransactionLevel, Borland.Vcl.Error pError, ref uint adStatus, _Connection pConnection) {
            this.BeginTransComplete(TransactionLevel, pError, ref adStatus, pConnection);
        }
        /// <summary>
        /// Same status round trip as InfoMessage, for the commit notification; FTransactionLevel is
        /// adjusted in CommitTrans, not here.
        /// </summary>
        protected internal void CommitTransComplete([In] Borland.Vcl.Error pError, [Borland.Vcl.TOleEnum] ref uint adStatus, [In] _Connection pConnection) {
            TEventStatus lv;
            if (this.FOnCommitTransComplete != null) {
                lv = (TEventStatus)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus));
                this.FOnCommitTransComplete(this, pError, ref lv);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)(byte)(lv)];
            }
        }
        void Borland.Vcl.ConnectionEventsVt.CommitTransComplete(Borland.Vcl.Error pError, ref uint adStatus, _Connection pConnection) {
            this.CommitTransComplete(pError, ref adStatus, pConnection);
        }
        /// <summary>
        /// Same status round trip, for the rollback notification; RollbackTrans does the level
        /// bookkeeping.
        /// </summary>
        protected internal void RollbackTransComplete([In] Borland.Vcl.Error pError, [Borland.Vcl.TOleEnum] ref uint adStatus, [In] _Connection pConnection) {
            TEventStatus lv;
            if (this.FOnRollbackTransComplete != null) {
                lv = (TEventStatus)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus));
                this.FOnRollbackTransComplete(this, pError, ref lv);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)(byte)(lv)];
            }
        }
        void Borland.Vcl.ConnectionEventsVt.RollbackTransComplete(Borland.Vcl.Error pError, ref uint adStatus, _Connection pConnection) {
            this.RollbackTransComplete(pError, ref adStatus, pConnection);
        }
        /// <summary>
        /// Unpacks the OLE arguments into typed values for FOnWillExecute and packs the handler's
        /// choices back. Source is passed straight through by reference, so a handler can replace
        /// the command text. Options carries both a command type and execute-option bits:
        /// GetCommandType picks the first command type sharing a bit with it, and
        /// OrdToExecuteOptions is given the whole Options value.
        /// </summary>
        protected internal void WillExecute(ref String Source, [Borland.Vcl.TOleEnum] ref uint CursorType, [Borland.Vcl.TOleEnum] ref uint LockType, ref int Options, [Borland.Vcl.TOleEnum] ref uint adStatus, [In] _Command pCommand, [In] _Recordset pRecordset, [In] _Connection pConnection) {
            TCursorType LCursorType;
            TADOLockType LLockType;
            TEventStatus lv;
            TExecuteOptions LExecuteOptions;
            TCommandType LCommandType;
            if (this.FOnWillExecute != null) {
                LCursorType = (TCursorType)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.CursorTypeValues, CursorType));
                LLockType = (TADOLockType)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.LockTypeValues, LockType));
                LCommandType = GetCommandType(ref Options);
                LExecuteOptions = Borland.Units.VclADODB.OrdToExecuteOptions(Options);
                lv = (TEventStatus)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus));
                FOnWillExecute(this, ref Source, ref LCursorType, ref LLockType, ref LCommandType, ref LExecuteOptions, ref lv, pCommand, pRecordset);
                CursorType = Borland.Units.VclADODB.CursorTypeValues[(int)(byte)(LCursorType)];
                LockType = Borland.Units.VclADODB.LockTypeValues[(int)(byte)(LLockType)];
                // Options is rebuilt by adding the command type's table value to
                // ExecuteOptionsToOrd of the chosen options, so both parts must occupy separate
                // bits to be recovered later.
                Options = (int)Borland.Units.VclADODB.CommandTypeValues[(int)(byte)(LCommandType)] + Borland.Units.VclADODB.ExecuteOptionsToOrd(LExecuteOptions);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)(byte)(lv)];
            }
        }
        void Borland.Vcl.ConnectionEventsVt.WillExecute(ref String Source, ref uint CursorType, ref uint LockType, ref int Options, ref uint adStatus, _Command pCommand, _Recordset pRecordset, _Connection pConnection) {
            this.WillExecute(ref Source, ref CursorType, ref LockType, ref Options, ref adStatus, pCommand, pRecordset, pConnection);
        }
        /// <summary>
        /// Copies pRecordset and pError into lr, runs the user handler if one is set, and then
        /// always calls CompleteAsyncExecute, with or without a handler, so a dataset waiting on an
        /// asynchronous open is completed.
        /// </summary>
        protected internal void ExecuteComplete(int RecordsAffected, [In] Borland.Vcl.Error pError, [Borland.Vcl.TOleEnum] ref uint adStatus, [In] _Command pCommand, [In] _Recordset pRecordset, [In] _Connection pConnection) {
            ao lr;
            TEventStatus lv;
            lr.pRecordset = pRecordset;
            lr.pError = pError;
            if (FOnExecuteComplete != null) {
                lv = (TEventStatus)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus));
                FOnExecuteComplete(this, RecordsAffected, lr.pError, ref lv, pCommand, lr.pRecordset);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)(byte)(lv)];
            }
            CompleteAsyncExecute(this, ref lr);
        }
        void Borland.Vcl.ConnectionEventsVt.ExecuteComplete(int RecordsAffected, Borland.Vcl.Error pError, ref uint adStatus, _Command pCommand, _Recordset pRecordset, _Connection pConnection) {
            this.ExecuteComplete(RecordsAffected, pError, ref adStatus, pCommand, pRecordset, pConnection);
        }
        /// <summary>
        /// Runs in three stages, in this order. First, FOnWillConnect may rewrite the connection
        /// string, user id, password, options and status. Then, if LoginPrompt is true and
        /// LoginDialogExProc is set, a dialog is shown. Finally, OnLogin, if assigned, receives the
        /// resulting UserID and Password; it runs even after the dialog was cancelled.
        /// </summary>
        protected internal void WillConnect(ref String ConnectionString, ref String UserID, ref String Password, ref int Options, [Borland.Vcl.TOleEnum] ref uint adStatus, [In] _Connection pConnection) {
            const uint adStatusCancel = 4;
            // PassWord starts as null, so the login dialog opens with no password filled in.
            String UserId, PassWord = default(String);
            TEventStatus lv;
            TConnectOption LConnectOption;
            if (FOnWillConnect != null) {
                lv = (TEventStatus)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus));
                // Options arrives as an int and is reinterpreted as uint for the
                // ConnectOptionValues lookup; the handler's choice is written back through the
                // same table.
                LConnectOption = (TConnectOption)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.ConnectOptionValues, (uint)(Options)));
                FOnWillConnect(this, ref ConnectionString, ref UserID, ref Password, ref LConnectOption, ref lv);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)(byte)(lv)];
                Options = (int)Borland.Units.VclADODB.ConnectOptionValues[(int)(byte)(LConnectOption)];
            }
            if (LoginPrompt) {
                // The user id offered in the dialog comes from the connection string as the
                // handler left it, reading through a FILE NAME= reference when present.
                UserId = GetConnectionUserID(ConnectionString);
                if (Borland.Vcl.Units.Db.LoginDialogExProc != null) {
                    // Accepting the dialog replaces both credentials; cancelling sets adStatus to
                    // adStatusCancel and leaves UserID and Password as they were.
                    if (Borland.Vcl.Units.Db.LoginDialogExProc(Name, ref UserId, ref PassWord, false)) {
                        UserID = UserId;
                        Password = PassWord;
                    } else {
                        adStatus = adStatusCancel;
                    }
                }
            }
            if (this.get_OnLogin() != null) {
                this.get_OnLogin()(this, UserID, Password);
            }
        }
        void Borland.Vcl.ConnectionEventsVt.WillConnect(ref String ConnectionString, ref String UserID, ref String Password, ref int Options, ref uint adStatus, _Connection pConnection) {
            this.WillConnect(ref ConnectionString, ref UserID, ref Password, ref Options, ref adStatus, pConnection);
        }
        protected internal void ConnectComplete([In] Borland.Vcl.Error pError, [Borland.Vcl.TOleEnum] ref uint adStatus, [In] _Connection pConnection) {
            TEventStatus lv;
            if (this.FOnConnectComplete != null) {
                lv = (TEventStatus)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus));
                this.FOnConnectComplete(this, pError, ref lv);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)(byte)(lv)];
            }
        }
        void Borland.Vcl.ConnectionEventsVt.ConnectComplete(Borland.Vcl.Error pError, ref uint adStatus, _Connection pConnection) {
            this.ConnectComplete(pError, ref adStatus, pConnection);
        }
        /// <summary>
        /// After the optional handler, visits every dataset and calls Close on each one whose
        /// RecordsetState includes stClosed.
        /// </summary>
        protected internal void Disconnect([Borland.Vcl.TOleEnum] ref uint adStatus, [In] _Connection pConnection) {
            TCustomADODataSet lr;
            int lv, rv;
            TEventStatus lx;
            if (FOnDisconnect != null) {
                lx = (TEventStatus)((byte)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus));
                FOnDisconnect(this, ref lx);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)(byte)(lx)];
            }
            lv = 0;
            rv = this.DataSetCount - 1;
            if (rv >= lv) {
                // The do/while with lv++ != rv visits indexes 0 through rv inclusive; with 3
                // datasets rv is 2 and the body runs for 0, 1 and 2. With none, rv is -1 and the
                // guard skips the loop.
                do {
                    lr = this.get_DataSets(lv);
                    if ((lr.RecordsetState & TObjectStates.stClosed) != 0) {
                        lr.Close();
                    }
                } while (lv++ != rv);
            }
        }
        void Borland.Vcl.ConnectionEventsVt.Disconnect(ref uint adStatus, _Connection pConnection) {
            this.Disconnect(ref adStatus, pConnection);
        }
        /// <summary>
        /// Opens on demand and waits out a pending connect; Execute, OpenSchema and the
        /// name-listing methods call this first, so they connect implicitly.
        /// </summary>
        protected internal void CheckActive() {
            if (!this.Connected) {
                this.Open();
                this.WaitForConnectComplete();
            }
        }
        /// <summary>
        /// Closes only when all four hold: connected, KeepConnection false, no open transaction,
        /// and not loading. Even then it returns at the first dataset whose State is not
        /// dsInactive, so the connection closes only when every dataset is inactive or there are
        /// none. CommitTrans, RollbackTrans and SetKeepConnection call this.
        /// </summary>
        protected internal virtual void CheckDisconnect() {
            int lv, rv;
            if (this.Connected && !this.KeepConnection && !this.InTransaction && ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & csLoadingFlag) == 0) {
                lv = 0;
                rv = this.DataSetCount - 1;
                if (rv >= lv) {
                    do {
                        if (this.get_DataSets(lv).State != TDataSetState.dsInactive) { return; }
                    } while (lv++ != rv);
                }
                this.Close();
            }
        }
        /// <summary>
        /// Closes an open connection only at design time; at run time it does nothing, so the
        /// calling setter then writes to an open object.
        /// </summary>
        protected internal void CheckInactive() {
            if (this.Connected && ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & csDesigningFlag) != 0) {
                this.Close();
            }
        }
        /// <summary>
        /// Opens using the object's own ConnectionString, the temporary FUserID and FPassword
        /// (empty unless Open(UserID, Password) is running), and the translated FConnectOptions.
        /// The cached default database is applied afterwards when the helper returns nonzero for it
        /// against "".
        /// </summary>
        protected internal override void DoConnect() {
            this.ConnectionObject.Open(this.ConnectionObject.ConnectionString, FUserID, FPassword, (int)Borland.Units.VclADODB.ConnectOptionValues[(int)(byte)(FConnectOptions)]);
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDefaultDatabase, "") != 0) {
                this.ConnectionObject.DefaultDatabase = FDefaultDatabase;
            }
        }
        /// <summary>
        /// Rolls back while InTransaction before closing; each RollbackTrans lowers
        /// FTransactionLevel by one, so the loop ends when the level reaches 0. A null
        /// ConnectionObject skips both steps.
        /// </summary>
        protected internal override void DoDisconnect() {
            if (this.ConnectionObject != null) {
                while (this.InTransaction) {
                    this.RollbackTrans();
                }
                ConnectionObject.Close();
            }
        }
        /// <summary>
        /// Waits first so that a pending connect settles, then reports true only for a non-null
        /// object whose State has bit 1 set.
        /// </summary>
        protected internal override bool GetConnected() {
            bool result;
            this.WaitForConnectComplete();
            if (ConnectionObject == null || (1 & ConnectionObject.State) == 0) {
                result = false;
            } else {
                result = true;
            }
            return result;
        }
        protected internal Borland.Vcl.Errors GetErrors() {
            return this.ConnectionObject.Errors;
        }
        /// <summary>
        /// Any exception from base.Loaded is routed to ApplicationHandleException and does not
        /// escape Loaded.
        /// </summary>
        protected internal override void Loaded() {
            try {
                base.Loaded();
            } catch (Exception ex) {
                {
                    Object E = (ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex);
                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
                    Borland.Units.VclADODB.ApplicationHandleException(this);
                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                }
            }
        }
        /// <summary>
        /// Always registers with the base class first; only commands not owned by a
        /// TCustomADODataSet are added to FCommands, so CommandCount and Commands count just those.
        /// </summary>
        protected internal override void RegisterClient(Object Client, [DefaultParameterValue(null)] Borland.Vcl.TConnectChangeEvent Event) {
            base.RegisterClient(Client, Event);
            if (Client is TADOCommand && !(Borland.Vcl.TComponentHelper.get_Owner(Client as TADOCommand) is TCustomADODataSet)) {
                FCommands.Add(Client);
            }
        }
        /// <summary>
        /// Mirrors RegisterClient; removing the command from FCommands here is what lets the
        /// command loop in ClearRefs advance.
        /// </summary>
        protected internal override void UnRegisterClient(Object Client) {
            base.UnRegisterClient(Client);
            if (Client is TADOCommand && !(Borland.Vcl.TComponentHelper.get_Owner(Client as TADOCommand) is TCustomADODataSet)) {
                FCommands.Remove(Client);
            }
        }
        /// <summary>
        /// Busy-waits while ConnectionObject.State equals 2, pumping application messages on each
        /// pass; it returns at once when the object is null.
        /// </summary>
        protected internal virtual void WaitForConnectComplete() {
            if (this.ConnectionObject != null) {
                while (this.ConnectionObject.State == 2) {
                    Borland.Vcl.Units.Db.DBApplication.ProcessMessages();
                }
            }
        }
        /// <summary>
        /// The object must be created before ConnectionPoint is called, since that method casts
        /// ConnectionObject. CursorLocation goes through its setter so the value reaches the
        /// object, while the isolation level is only cached until SetIsolationLevel or
        /// GetIsolationLevel runs.
        /// </summary>
        public TADOConnection(Component AOwner)
            : base(AOwner) {
            FConnectionObject = (_Connection)Borland.Units.VclADODB.CreateADOObject(new Guid("{00000514-0000-0010-8000-00AA006D2EA4}"));
            this.ConnectionPoint().Advise(this, out FConnEventsID);
            FCommands = new Borland.Vcl.TList();
            this.LoginPrompt = true;
            FIsolationLevel = TIsolationLevel.ilCursorStability;
            this.CursorLocation = TCursorLocation.clUseClient;
            FKeepConnection = true;
        }
        /// <summary>
        /// Guarded by Disposed_, so a second call does nothing. Close runs before ClearRefs, and
        /// the command list is freed only after the clients are detached. FreeAndNil needs a ref
        /// Object, hence the Temp round trip. The connection point is unadvised only for a positive
        /// cookie, and only then is the object dropped.
        /// </summary>
        public override void Destroy() {
            if (!Disposed_) {
                this.Destroying();
                this.Close();
                this.ClearRefs();
                Object Temp = FCommands;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
                FCommands = Temp as Borland.Vcl.TList;
                if (FConnEventsID > 0) {
                    this.ConnectionPoint().Unadvise(FConnEventsID);
                }
                FConnEventsID = 0;
                FConnectionObject = null;
                base.Destroy();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Sets FTransactionLevel to the level the object returns rather than incrementing it; for
        /// example, a nested begin returning 2 leaves the level at 2.
        /// </summary>
        public int BeginTrans() {
            int result = this.ConnectionObject.BeginTrans();
            FTransactionLevel = result;
            return result;
        }
        public void Cancel() {
            this.ConnectionObject.Cancel();
        }
        /// <summary>
        /// Commits on the object first, so if that throws, the level and CheckDisconnect are
        /// skipped. The decrement never goes below 0, and when it reaches 0 with KeepConnection
        /// false and every dataset inactive, CheckDisconnect closes the connection.
        /// </summary>
        public void CommitTrans() {
            this.ConnectionObject.CommitTrans();
            if (FTransactionLevel > 0) {
                FTransactionLevel--;
            }
            this.CheckDisconnect();
        }
        /// <summary>
        /// Connects on demand and passes 1 plus ExecuteOptionsToOrd(ExecuteOptions) as the options.
        /// The affected count comes back as an object and goes through Convert.ToInt32, which gives
        /// 0 for null.
        /// </summary>
        public void Execute([In] String CommandText, ref int RecordsAffected, [In, DefaultParameterValue(TExecuteOptions.eoExecuteNoRecords)] TExecuteOptions ExecuteOptions) {
            Object ZX;
            this.CheckActive();
            this.ConnectionObject.Execute(CommandText, out ZX, 1 + Borland.Units.VclADODB.ExecuteOptionsToOrd(ExecuteOptions));
            RecordsAffected = Convert.ToInt32(ZX);
        }
        /// <summary>
        /// Options are the command type's table value plus ExecuteOptionsToOrd; the affected-record
        /// output is discarded and the object's recordset is returned.
        /// </summary>
        public _Recordset Execute([In] String CommandText, [In, DefaultParameterValue(TCommandType.cmdText)] TCommandType CommandType, [In, DefaultParameterValue(default(TExecuteOptions))] TExecuteOptions ExecuteOptions) {
            _Recordset result;
            Object ZX;
            this.CheckActive();
            result = this.ConnectionObject.Execute(CommandText, out ZX, (int)Borland.Units.VclADODB.CommandTypeValues[(int)(byte)(CommandType)] + Borland.Units.VclADODB.ExecuteOptionsToOrd(ExecuteOptions));
            return result;
        }
        /// <summary>
        /// Uses an unowned temporary dataset for the procedures schema and frees it in finally even
        /// if the read fails. Names are appended to List without clearing it first.
        /// </summary>
        public void GetProcedureNames(Borland.Vcl.TStrings List) {
            TADODataSet LDataSet;
            this.CheckActive();
            LDataSet = new TADODataSet(null);
            try {
                this.OpenSchema(TSchemaInfo.siProcedures, Borland.Units.VclADODB.EmptyParam, Borland.Units.VclADODB.EmptyParam, LDataSet);
                Borland.Vcl.TField LFld = LDataSet.FieldByName("PROCEDURE_NAME");
                while (LDataSet.Eof == false) {
                    List.Add(LFld.AsString);
                    LDataSet.Next();
                }
            } finally {
                LDataSet.Free();
            }
        }
        /// <summary>
        /// Calls the object's OpenSchema directly with a three-element restriction array (null,
        /// null, TableName), clears List, and adds COLUMN_NAME through OleVarToStr for each row.
        /// BeginUpdate and EndUpdate bracket the changes even if a read throws.
        /// </summary>
        public void GetFieldNames([In] String TableName, Borland.Vcl.TStrings List) {
            _Recordset Recordset;
            this.CheckActive();
            Recordset = this.ConnectionObject.OpenSchema(4, Borland.Vcl.Units.Variants.VarArrayOf(new Object[3] { Borland.Vcl.Units.Variants.Null(), Borland.Vcl.Units.Variants.Null(), TableName }), Borland.Units.VclADODB.EmptyParam);
            List.BeginUpdate();
            try {
                List.Clear();
                while (Recordset.EOF == false) {
                    List.Add(Borland.Units.VclADODB.OleVarToStr(Recordset.Fields["COLUMN_NAME"].Value));
                    Recordset.MoveNext();
                }
            } finally {
                List.EndUpdate();
            }
        }
        /// <summary>
        /// Reads the tables schema through an unowned temporary dataset, clears List, and adds
        /// TABLE_NAME for each row whose TABLE_TYPE passes the test. Both the list update and the
        /// dataset are released in finally blocks.
        /// </summary>
        public void GetTableNames(Borland.Vcl.TStrings List, [In, DefaultParameterValue(false)] Boolean SystemTables) {
            TADODataSet LDataSet;
            String tempVar;
            this.CheckActive();
            LDataSet = new TADODataSet(null);
            try {
                this.OpenSchema(TSchemaInfo.siTables, Borland.Units.VclADODB.EmptyParam, Borland.Units.VclADODB.EmptyParam, LDataSet);
                Borland.Vcl.TField LType = LDataSet.FieldByName("TABLE_TYPE");
                Borland.Vcl.TField LName = LDataSet.FieldByName("TABLE_NAME");
                List.BeginUpdate();
                try {
                    List.Clear();
                    while (LDataSet.Eof == false) {
                        tempVar = LType.AsString;
                        // && binds tighter than ||, so SystemTables gates only the "SYSTEM TABLE"
                        // comparison; rows for which the helper returns 0 against "TABLE" or
                        // "VIEW" are always kept.
                        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(tempVar, "TABLE") == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(tempVar, "VIEW") == 0 || SystemTables && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(tempVar, "SYSTEM TABLE") == 0) {
                            List.Add(LName.AsString);
                        }
                        LDataSet.Next();
                    }
                } finally {
                    List.EndUpdate();
                }
            } finally {
                LDataSet.Free();
            }
        }
        /// <summary>
        /// The credentials stay in the fields only while SetConnected runs, since DoConnect reads
        /// them then; the finally block blanks them even when connecting fails.
        /// </summary>
        public void Open([In] String UserID, [In] String Password) {
            FUserID = UserID;
            FPassword = Password;
            try {
                this.SetConnected(true);
            } finally {
                FUserID = "";
                FPassword = "";
            }
        }
        /// <summary>
        /// Connects on demand; siProviderSpecific is sent as 0xFFFFFFFF and every other schema as
        /// its own ordinal. The resulting recordset is assigned to the caller's DataSet.
        /// </summary>
        public void OpenSchema([In] TSchemaInfo Schema, [In][OleVariant] Object Restrictions, [In][OleVariant] Object SchemaID, TADODataSet DataSet) {
            uint ZX;
            this.CheckActive();
            if (Schema == TSchemaInfo.siProviderSpecific) {
                ZX = 0xFFFFFFFF;
            } else {
                ZX = (byte)(Schema);
            }
            DataSet.Recordset = this.ConnectionObject.OpenSchema(ZX, Restrictions, SchemaID);
        }
        /// <summary>
        /// Same bookkeeping as CommitTrans: object call first, level decremented no lower than 0,
        /// then CheckDisconnect.
        /// </summary>
        public void RollbackTrans() {
            this.ConnectionObject.RollbackTrans();
            if (FTransactionLevel > 0) {
                FTransactionLevel--;
            }
            this.CheckDisconnect();
        }
        [Browsable(false)]
        public _Connection ConnectionObject {
            get {
                return FConnectionObject;
            }
            [param: In]
            set {
                SetConnectionObject(value);
            }
        }
        [Browsable(false)]
        public int CommandCount {
            get {
                return GetCommandCount();
            }
        }
        [Browsable(false)]
        [IndexerName("Commands")]
        public TADOCommand this[int Index] {
            get {
                return GetCommand(Index);
            }
        }
        [SpecialName]
        public TCustomADODataSet get_DataSets(int Index) {
            return GetADODataSet(Index);
        }
        [Browsable(false)]
        public Borland.Vcl.Errors Errors {
            get {
                return GetErrors();
            }
        }
        [Browsable(false)]
        public bool InTransaction {
            get {
                return GetInTransaction();
            }
        }
        [Browsable(false)]
        public Borland.Vcl.Properties Properties {
            get {
                return GetProperties();
            }
        }
        [Browsable(false)]
        public TObjectStates State {
            get {
                return GetState();
            }
        }
        [Browsable(false)]
        public String Version {
            get {
                return GetVersion();
            }
        }
        [Browsable(true), DefaultValue(default(Int16))]
        public TXactAttributes Attributes {
            get {
                return GetAttributes();
            }
            [param: In]
            set {
                SetAttributes(value);
            }
        }
        [Browsable(true), DefaultValue(30)]
        public int CommandTimeout {
            get {
                return GetCommandTimeout();
            }
            [param: In]
            set {
                SetCommandTimeout(value);
            }
        }
        [Browsable(true), DefaultValue(default(Int16))]
        public bool Connected {
            get {
                return base.Connected;
            }
            set {
                base.Connected = value;
            }
        }
        [Browsable(true)]
        public String ConnectionString {
            get {
                return GetConnectionString();
            }
            [param: In]
            set {
                SetConnectionString(value);
            }
        }
        [Browsable(true), DefaultValue(15)]
        public int ConnectionTimeout {
            get {
                return GetConnectionTimeout();
            }
            [param: In]
            set {
                SetConnectionTimeout(value);
            }
        }
        [Browsable(true), DefaultValue(default(Int16))]
        public TConnectOption ConnectOptions {
            get {
                return FConnectOptions;
            }
            [param: In]
            set {
                SetConnectOptions(value);
            }
        }
        [Browsable(true), DefaultValue((short)1)]
        public TCursorLocation CursorLocation {
            get {
                return GetCursorLocation();
            }
            [param: In]
            set {
                SetCursorLocation(value);
            }
        }
        [SpecialName]
        public String get_DefaultDatabase() {
            return GetDefaultDatabase();
        }
        [SpecialName]
        public void set_DefaultDatabase([In] String Value) {
            SetDefaultDatabase(Value);
        }
        public bool stored_DefaultDatabase() {
            return IsDefaultDatabaseStored();
        }
        [Browsable(true), DefaultValue((short)4)]
        public TIsolationLevel IsolationLevel {
            get {
                return GetIsolationLevel();
            }
            [param: In]
            set {
                SetIsolationLevel(value);
            }
        }
        [Browsable(true), DefaultValue((short)(-1))]
        public bool KeepConnection {
            get {
                return FKeepConnection;
            }
            [param: In]
            set {
                SetKeepConnection(value);
            }
        }
        [Browsable(true), DefaultValue((short)(-1))]
        public bool LoginPrompt {
            get {
                return base.LoginPrompt;
            }
            set {
                base.LoginPrompt = value;
            }
        }
        [Browsable(true), DefaultValue(default(Int16))]
        public TConnectMode Mode {
            get {
                return GetMode();
            }
            [param: In]
            set {
                SetMode(value);
            }
        }
        [SpecialName]
        public String get_Provider() {
            return GetProvider();
        }
        [SpecialName]
        public void set_Provider([In] String Value) {
            SetProvider(Value);
        }
        public bool stored_Provider() {
            return IsProviderStored();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_AfterConnect() {
            return base.AfterConnect;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterConnect(Borland.Vcl.TNotifyEvent Value) {
            base.AfterConnect = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_BeforeConnect() {
            return base.BeforeConnect;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeConnect(Borland.Vcl.TNotifyEvent Value) {
            base.BeforeConnect = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_AfterDisconnect() {
            return base.AfterDisconnect;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterDisconnect(Borland.Vcl.TNotifyEvent Value) {
            base.AfterDisconnect = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_BeforeDisconnect() {
            return base.BeforeDisconnect;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeDisconnect(Borland.Vcl.TNotifyEvent Value) {
            base.BeforeDisconnect = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDisconnectEvent get_OnDisconnect() {
            return FOnDisconnect;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDisconnect(TDisconnectEvent Value) {
            FOnDisconnect = Value;
        }
        /// <summary>
        /// add replaces any stored handler with value rather than combining them, and remove clears
        /// the handler whatever delegate is passed, so at most one handler is held. The same holds
        /// for every event below.
        /// </summary>
        public event TDisconnectEvent OnDisconnect {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnDisconnect(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                set_OnDisconnect(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TInfoMessageEvent get_OnInfoMessage() {
            return FOnInfoMessage;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnInfoMessage(TInfoMessageEvent Value) {
            FOnInfoMessage = Value;
        }
        public event TInfoMessageEvent OnInfoMessage {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnInfoMessage(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                set_OnInfoMessage(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBeginTransCompleteEvent get_OnBeginTransComplete() {
            return FOnBeginTransComplete;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeginTransComplete(TBeginTransCompleteEvent Value) {
            FOnBeginTransComplete = Value;
        }
        public event TBeginTransCompleteEvent OnBeginTransComplete {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnBeginTransComplete(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                set_OnBeginTransComplete(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TConnectErrorEvent get_OnCommitTransComplete() {
            return FOnCommitTransComplete;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCommitTransComplete(TConnectErrorEvent Value) {
            FOnCommitTransComplete = Value;
        }
        public event TConnectErrorEvent OnCommitTransComplete {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnCommitTransComplete(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                set_OnCommitTransComplete(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TConnectErrorEvent get_OnRollbackTransComplete() {
            return FOnRollbackTransComplete;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRollbackTransComplete(TConnectErrorEvent Value) {
            FOnRollbackTransComplete = Value;
        }
        public event TConnectErrorEvent OnRollbackTransComplete {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnRollbackTransComplete(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                set_OnRollbackTransComplete(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TConnectErrorEvent get_OnConnectComplete() {
            return FOnConnectComplete;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnConnectComplete(TConnectErrorEvent Value) {
            FOnConnectComplete = Value;
        }
        public event TConnectErrorEvent OnConnectComplete {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnConnectComplete(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                set_OnConnectComplete(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TWillConnectEvent get_OnWillConnect() {
            return FOnWillConnect;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWillConnect(TWillConnectEvent Value) {
            FOnWillConnect = Value;
        }
        public event TWillConnectEvent OnWillConnect {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnWillConnect(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                set_OnWillConnect(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TExecuteCompleteEvent get_OnExecuteComplete() {
            return FOnExecuteComplete;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExecuteComplete(TExecuteCompleteEvent Value) {
            FOnExecuteComplete = Value;
        }
        public event TExecuteCompleteEvent OnExecuteComplete {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnExecuteComplete(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                set_OnExecuteComplete(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TWillExecuteEvent get_OnWillExecute() {
            return FOnWillExecute;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWillExecute(TWillExecuteEvent Value) {
            FOnWillExecute = Value;
        }
        public event TWillExecuteEvent OnWillExecute {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnWillExecute(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                set_OnWillExecute(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TLoginEvent get_OnLogin() {
            return base.OnLogin;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnLogin(Borland.Vcl.TLoginEvent Value) {
            base.OnLogin = Value;
        }
        /// <summary>
        /// Acts only when there is no error and a recordset with bit 1 of its State set. It then
        /// finds the first dataset whose Recordset is that same reference and whose ExecuteOptions
        /// include eoAsyncExecute, calls OpenCursorComplete on it, and stops. Exceptions are handed
        /// to ApplicationHandleException instead of returning into the COM callback.
        /// </summary>
        private static void CompleteAsyncExecute([In] TADOConnection Self, [In] ref ao lr) {
            TCustomADODataSet lv;
            int rv, LastIndex;
            try {
                if (lr.pError == null && lr.pRecordset != null && (lr.pRecordset.State & 1) != 0) {
                    rv = 0;
                    LastIndex = Self.DataSetCount - 1;
                    if (LastIndex >= rv) {
                        do {
                            lv = Self.get_DataSets(rv);
                            if (lv.Recordset == lr.pRecordset && (lv.ExecuteOptions & TExecuteOptions.eoAsyncExecute) != 0) {
                                lv.OpenCursorComplete();
                                break;
                            }
                        } while (rv++ != LastIndex);
                    }
                }
            } catch (Exception ex) {
                {
                    Object E = (ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex);
                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
                    Borland.Units.VclADODB.ApplicationHandleException(Self);
                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                }
            }
        }
        /// <summary>
        /// Pos is 1-based and returns 0 when there is no match, so adding 8 gives 8 for a missing
        /// key and the &gt; 8 test sends that case to "". For "Provider=P;User ID=sa" the key is
        /// found at 12, so LStartingPos is 20. Searching an upper-cased copy makes the key match in
        /// any case, while the value is taken from the original ConnStr.
        /// </summary>
        private static String GetUserIDFromConnectionString(String ConnStr) {
            String result = default(String);
            int LStartingPos = Borland.Delphi.Units.System.Pos("USER ID=", Borland.Vcl.Units.SysUtils.AnsiUpperCase(ConnStr)) + 8;
            if (LStartingPos > 8) {
                // LStringLength is one less than the position of the first ';' in the helper's
                // result from LStartingPos; with no ';', Pos gives 0, the length becomes -1 and is
                // replaced by 255.
                int LStringLength = Borland.Delphi.Units.System.Pos(";", Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(ConnStr, LStartingPos, 255)) - 1;
                if (LStringLength < 0) {
                    LStringLength = 255;
                }
                result = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(ConnStr, LStartingPos, LStringLength);
            } else {
                result = "";
            }
            return result;
        }
        /// <summary>
        /// When CompareText, which ignores case, finds that the helper's result for positions 1 to
        /// 10 equals "FILE NAME=", the text from position 11 is treated as a file name. The
        /// connection string is loaded from it through IDataInitialize and searched for the user
        /// id. If loading fails, the result stays null. Any other string is searched directly.
        /// </summary>
        private static String GetConnectionUserID(String ConnStr) {
            String result = default(String);
            IDataInitialize LDataInit;
            String LFilename;
            IntPtr LConnStr;
            if (Borland.Vcl.Units.SysUtils.CompareText(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(ConnStr, 1, 10), "FILE NAME=") == 0) {
                LDataInit = (IDataInitialize)Borland.Vcl.Units.ComObj.CreateComObject(new Guid("{2206CDB2-19C1-11D1-89E0-00C04FD7A829}"));
                LFilename = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(ConnStr, 11, 260);
                if (Borland.Vcl.Units.ActiveX.Succeeded(LDataInit.LoadStringFromStorage(LFilename, out LConnStr))) {
                    result = GetUserIDFromConnectionString(Marshal.PtrToStringUni(LConnStr));
                }
            } else {
                result = GetUserIDFromConnectionString(ConnStr);
            }
            return result;
        }
        /// <summary>
        /// Scans command types from cmdUnknown to cmdTableDirect and returns the first whose
        /// CommandTypeValues entry shares any bit with Options, so earlier ordinals win when
        /// several overlap; with no match it returns cmdText. Options is read but not changed.
        /// </summary>
        private static TCommandType GetCommandType([In] ref int Options) {
            TCommandType Result;
            for (Result = TCommandType.cmdUnknown; Result <= TCommandType.cmdTableDirect; Result = (TCommandType)((byte)Result + 1)) {
                if (((int)Borland.Units.VclADODB.CommandTypeValues[(int)(byte)(Result)] & Options) != 0) {
                    return Result;
                }
            }
            return TCommandType.cmdText;
        }
    }
}
