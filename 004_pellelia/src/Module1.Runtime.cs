using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    private const int StringSize = 28;
    private const int PathArgumentSize = 36;
    private const int ProcessInfoSize = 68;
    private const uint ProcessTerminate = 1u;
    private const int E_OutOfMemory = unchecked((int)0x8007000E);
    private const short VtEmpty = 0;
    private const short VtError = 10;

    /// <summary>
    /// Walks from the end towards the start so a destination that overlaps the source further along
    /// is not overwritten before it is read; returns the new start of the destination range.
    /// </summary>
    internal static unsafe std.bn* CopyBackwardStrings(std.bn* _First, std.bn* _Last, std.bn* _Dest, std.forward_iterator_tag category, std._Swap_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        while (_Last != _First)
        {
            _Last = (std.bn*)((byte*)_Last - StringSize);
            _Dest = (std.bn*)((byte*)_Dest - StringSize);
            fny(_Dest, _Last);
        }
        return _Dest;
    }

    internal static unsafe void DestroyPathArgument(Json.PathArgument* _Ptr)
    {
        fgy((std.bn*)_Ptr);
    }

    internal static unsafe void ConstructString(std.bn* _Ptr, std.bn* _Val)
    {
        if (_Ptr == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            fgx(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void DestroyString(std.bn* _Ptr)
    {
        fgy(_Ptr);
    }

    internal static unsafe void* DeletePathArgument(Json.PathArgument* argument, uint flags)
    {
        fgy((std.bn*)argument);
        if ((flags & 1u) != 0u)
        {
            delete((void*)argument);
        }
        return argument;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MemberLess(std.xd* _Left, std.xd* _Right)
    {
        Json.Value.CZString* leftKey = (Json.Value.CZString*)_Left;
        Json.Value.CZString* rightKey = (Json.Value.CZString*)_Right;
        if (elv(leftKey, rightKey))
        {
            return true;
        }
        // Keys decide first; the values at offset 8 are compared only when neither key is less
        // than the other.
        return !elv(rightKey, leftKey) && emk((Json.Value*)((byte*)_Left + 8), (Json.Value*)((byte*)_Right + 8));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MemberEquals(std.xd* _Left, std.xd* _Right)
    {
        return elw((Json.Value.CZString*)_Left, (Json.Value.CZString*)_Right) && emo((Json.Value*)((byte*)_Left + 8), (Json.Value*)((byte*)_Right + 8));
    }

    internal static unsafe std.bn* GetCheckedIteratorBase(std.nf* _It, std._Different_checked_iterator_base_type_tag tag)
    {
        return *(std.bn**)((byte*)_It + 4);
    }

    internal static unsafe std.bn* GetCheckedIteratorBase(std.ne* _It, std._Different_checked_iterator_base_type_tag tag)
    {
        return *(std.bn**)((byte*)_It + 4);
    }

    internal static unsafe void AssignString(std.bn* _Left, std.bn* _Right)
    {
        fny(_Left, _Right);
    }

    internal static unsafe std.random_access_iterator_tag* GetIteratorCategory(std.random_access_iterator_tag* category, Json.PathArgument*** iterator)
    {
        return category;
    }

    internal static unsafe void FillPathArgumentPointers(Json.PathArgument** _First, uint _Count, Json.PathArgument** _Val, std.random_access_iterator_tag category, std._Range_checked_iterator_tag checkedTag)
    {
        Json.PathArgument** current = _First;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *current = *_Val;
            current++;
        }
    }

    internal static unsafe Json.PathArgument** CopyPathArgumentPointers(Json.PathArgument** _First, Json.PathArgument** _Last, Json.PathArgument** _Dest, std.xg* _Al)
    {
        // Pointers are 4 bytes here: a 12-byte range is 3 pointers and copies 12 bytes.
        uint count = (uint)(((byte*)_Last - (byte*)_First) >> 2);
        int byteCount = (int)count * 4;
        Json.PathArgument** end = (Json.PathArgument**)((byte*)_Dest + byteCount);
        // memmove_s allows overlapping ranges; an empty range is skipped and the destination is
        // returned unchanged.
        if (count > 0u)
        {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return end;
    }

    internal static unsafe Json.PathArgument* CopyBackwardPathArguments(Json.PathArgument* _First, Json.PathArgument* _Last, Json.PathArgument* _Dest, std.forward_iterator_tag category, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        while (_Last != _First)
        {
            // Each element is 36 bytes: the part at the start goes through fns, and the two ints
            // at offsets 28 and 32 are copied directly.
            _Last = (Json.PathArgument*)((byte*)_Last - PathArgumentSize);
            _Dest = (Json.PathArgument*)((byte*)_Dest - PathArgumentSize);
            fns((std.bn*)_Dest, (std.bn*)_Last);
            *(int*)((byte*)_Dest + 28) = *(int*)((byte*)_Last + 28);
            *(int*)((byte*)_Dest + 32) = *(int*)((byte*)_Last + 32);
        }
        return _Dest;
    }

    internal static unsafe std.bn* GetIteratorPointer(std.nf* iterator)
    {
        return *(std.bn**)((byte*)iterator + 4);
    }

    internal static unsafe std.bn* GetIteratorPointer(std.ne* iterator)
    {
        return *(std.bn**)((byte*)iterator + 4);
    }

    internal static unsafe void MoveString(std.bn* _Left, std.bn* _Right)
    {
        fny(_Left, _Right);
    }

    internal static unsafe void FillPathArgumentPointers(Json.PathArgument** _First, uint _Count, Json.PathArgument** _Val, std._Range_checked_iterator_tag checkedTag)
    {
        while (_Count > 0u)
        {
            *_First = *_Val;
            _Count--;
            _First++;
        }
    }

    internal static unsafe Json.PathArgument** CopyPathArgumentPointersUnchecked(Json.PathArgument** _First, Json.PathArgument** _Last, Json.PathArgument** _Dest, std.xg* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        uint count = (uint)(((byte*)_Last - (byte*)_First) >> 2);
        int byteCount = (int)count * 4;
        Json.PathArgument** end = (Json.PathArgument**)((byte*)_Dest + byteCount);
        if (count > 0u)
        {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return end;
    }

    internal static unsafe std.ios_base* SetHex(std.ios_base* _Iosbase)
    {
        fod(_Iosbase, 2048, 3584);
        return _Iosbase;
    }

    internal static unsafe std.ios_base* SetUppercase(std.ios_base* _Iosbase)
    {
        fod(_Iosbase, 4);
        return _Iosbase;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsControlCharacter(sbyte ch)
    {
        // Subtracting one in a byte maps 1..31 onto 0..30 and wraps 0 to 255, so only codes 1 to
        // 31 count; a terminating 0 never matches, and 32 (space) gives 31 and fails.
        return (byte)(ch - 1) <= 30;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ContainsControlCharacter(sbyte* str)
    {
        for (; *str != 0; str++)
        {
            if (IsControlCharacter(*str))
            {
                return true;
            }
        }
        return false;
    }

    internal static unsafe void EnableYamlCompatibility(Json.FastWriter* writer)
    {
        *((sbyte*)writer + 32) = 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StyledWriterIsMultilineArray(Json.StyledWriter* writer, Json.Value* value)
    {
        int size = (int)emx(value);
        // Starts multi-line when three columns per element already reach the limit stored at
        // offset 84; for example a limit of 74 is reached by 25 elements, since 25 * 3 = 75.
        bool isMultiLine = size * 3 >= *(int*)((byte*)writer + 84);
        std.ee* childValues = (std.ee*)((byte*)writer + 4);
        fbf(childValues);
        for (int index = 0; index < size && !isMultiLine; index++)
        {
            Json.Value* child = fws(value, (uint)index);
            // Any child for which env or enw holds and emx is nonzero forces the multi-line
            // layout, and the loop stops at the first such child.
            isMultiLine = (env(child) || enw(child)) && emx(child) > 0u;
        }
        if (!isMultiLine)
        {
            epr(childValues, (uint)size);
            *((sbyte*)writer + 92) = 1;
            // Two per element plus two for the brackets; three children of lengths 1, 2 and 3 give
            // 2 + 6 + 6 = 14.
            int lineLength = size * 2 + 2;
            for (int index = 0; index < size; index++)
            {
                fac(writer, fws(value, (uint)index));
                if ((uint)index >= (uint)((*(int*)((byte*)childValues + 16) - *(int*)((byte*)childValues + 12)) / StringSize))
                {
                    _invalid_parameter_noinfo();
                }
                lineLength = (int)fik((std.bn*)(*(byte**)((byte*)childValues + 12) + index * StringSize)) + lineLength;
            }
            *((sbyte*)writer + 92) = 0;
            isMultiLine = lineLength >= *(int*)((byte*)writer + 84);
        }
        return isMultiLine;
    }

    internal static unsafe void StyledWriterPushValue(Json.StyledWriter* writer, std.bn* value)
    {
        if (*((byte*)writer + 92) != 0)
        {
            eps((std.ee*)((byte*)writer + 4), value);
        }
        else
        {
            fnt((std.bn*)((byte*)writer + 28), value);
        }
    }

    internal static unsafe void StyledWriterWriteIndent(Json.StyledWriter* writer)
    {
        std.bn* document = (std.bn*)((byte*)writer + 28);
        if (!fil(document))
        {
            // A trailing space means the value continues on the current line, so no newline and no
            // indent are added.
            sbyte last = *fij(document, fik(document) - 1u);
            if (last == ' ')
            {
                return;
            }
            if (last != '\n')
            {
                fnt(document, (sbyte)10);
            }
        }
        // On an empty document the indent is appended without a newline first.
        fnt(document, (std.bn*)((byte*)writer + 56));
    }

    internal static unsafe void StyledWriterWriteWithIndent(Json.StyledWriter* writer, std.bn* value)
    {
        StyledWriterWriteIndent(writer);
        fnt((std.bn*)((byte*)writer + 28), value);
    }

    internal static unsafe void StyledWriterUnindent(Json.StyledWriter* writer)
    {
        std.bn* indentString = (std.bn*)((byte*)writer + 56);
        // Removes one indent step of the size stored at offset 88; it must follow a matching
        // indent, since the indent string has to be at least that long.
        fnu(indentString, fha(indentString) - (uint)(*(int*)((byte*)writer + 88)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StyledWriterHasCommentForValue(Json.StyledWriter* writer, Json.Value* value)
    {
        return eny(value, Json.CommentPlacement.commentBefore) || eny(value, Json.CommentPlacement.commentAfterOnSameLine) || eny(value, Json.CommentPlacement.commentAfter);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StyledStreamWriterIsMultilineArray(Json.StyledStreamWriter* writer, Json.Value* value)
    {
        int size = (int)emx(value);
        // Same rule as the StyledWriter version, but the limit is at offset 56, the child vector
        // at offset 0 and the capture flag at offset 88.
        bool isMultiLine = size * 3 >= *(int*)((byte*)writer + 56);
        std.ee* childValues = (std.ee*)writer;
        fbf(childValues);
        for (int index = 0; index < size && !isMultiLine; index++)
        {
            Json.Value* child = fws(value, (uint)index);
            isMultiLine = (env(child) || enw(child)) && emx(child) > 0u;
        }
        if (!isMultiLine)
        {
            epr(childValues, (uint)size);
            *((sbyte*)writer + 88) = 1;
            int lineLength = size * 2 + 2;
            for (int index = 0; index < size; index++)
            {
                faq(writer, fws(value, (uint)index));
                if ((uint)index >= (uint)((*(int*)((byte*)writer + 16) - *(int*)((byte*)writer + 12)) / StringSize))
                {
                    _invalid_parameter_noinfo();
                }
                lineLength = (int)fik((std.bn*)(*(byte**)((byte*)writer + 12) + index * StringSize)) + lineLength;
            }
            *((sbyte*)writer + 88) = 0;
            isMultiLine = lineLength >= *(int*)((byte*)writer + 56);
        }
        return isMultiLine;
    }

    internal static unsafe void StyledStreamWriterPushValue(Json.StyledStreamWriter* writer, std.bn* value)
    {
        if (*((byte*)writer + 88) != 0)
        {
            eps((std.ee*)writer, value);
        }
        else
        {
            fov(*(std.dm**)((byte*)writer + 24), value);
        }
    }

    internal static unsafe void StyledStreamWriterWriteIndent(Json.StyledStreamWriter* writer)
    {
        // Unlike StyledWriterWriteIndent, this always writes a newline before the indent, whatever
        // was written last.
        fov(fbt(*(std.dm**)((byte*)writer + 24), (sbyte)10), (std.bn*)((byte*)writer + 28));
    }

    internal static unsafe void StyledStreamWriterWriteWithIndent(Json.StyledStreamWriter* writer, std.bn* value)
    {
        fov(fbt(*(std.dm**)((byte*)writer + 24), (sbyte)10), (std.bn*)((byte*)writer + 28));
        fov(*(std.dm**)((byte*)writer + 24), value);
    }

    internal static unsafe void StyledStreamWriterIndent(Json.StyledStreamWriter* writer)
    {
        fnt((std.bn*)((byte*)writer + 28), (std.bn*)((byte*)writer + 60));
    }

    internal static unsafe void StyledStreamWriterUnindent(Json.StyledStreamWriter* writer)
    {
        std.bn* indentString = (std.bn*)((byte*)writer + 28);
        // Removes as many characters as the indentation unit at offset 60 holds, undoing one
        // StyledStreamWriterIndent.
        fnu(indentString, fha(indentString) - fha((std.bn*)((byte*)writer + 60)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StyledStreamWriterHasCommentForValue(Json.StyledStreamWriter* writer, Json.Value* value)
    {
        return eny(value, Json.CommentPlacement.commentBefore) || eny(value, Json.CommentPlacement.commentAfterOnSameLine) || eny(value, Json.CommentPlacement.commentAfter);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringVectorEmpty(std.ee* vector)
    {
        return (*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) / StringSize == 0;
    }

    internal static unsafe std.bn* StringVectorAt(std.ee* vector, uint _Pos)
    {
        // Bounds check against the element count, the distance between the pointers at offsets 12
        // and 16 divided by 28.
        if (_Pos >= (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) / StringSize))
        {
            _invalid_parameter_noinfo();
        }
        return (std.bn*)(*(byte**)((byte*)vector + 12) + _Pos * StringSize);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.nf* iterator, std.nf* _Right)
    {
        void* container = *(void**)iterator;
        // Both iterators must belong to the same non-null container, or the invalid parameter
        // handler is called before the positions at offset 4 are compared.
        if (container == null || container != *(void**)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(void**)((byte*)iterator + 4) == *(void**)((byte*)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.nf* iterator, std.nf* _Right)
    {
        void* container = *(void**)iterator;
        if (container == null || container != *(void**)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(void**)((byte*)iterator + 4) != *(void**)((byte*)_Right + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SentryIsOk(std.dm.sentry* sentry)
    {
        return *((byte*)sentry + 4) != 0;
    }

    internal static unsafe std.yo* StoreChar(std.yo* holder, sbyte _Ch)
    {
        *(sbyte*)holder = _Ch;
        return holder;
    }

    internal static unsafe std.bn* UninitializedCopyStrings(std.bn* _First, std.bn* _Last, std.bn* _Dest)
    {
        // The end is computed from whole 28-byte elements before copying; each destination element
        // is built at the same offset as its source.
        std.bn* end = (std.bn*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / StringSize * StringSize);
        for (std.bn* source = _First; source != _Last; source = (std.bn*)((byte*)source + StringSize))
        {
            fns((std.bn*)((byte*)_Dest + ((byte*)source - (byte*)_First)), source);
        }
        return end;
    }

    internal static unsafe std.yo* StoreFillChar(std.yo* holder, sbyte _Ch)
    {
        *(sbyte*)holder = _Ch;
        return holder;
    }

    internal static unsafe std.bn* UninitializedCopyStringsRandomAccess(std.bn* _First, std.bn* _Last, std.bn* _Dest, std.random_access_iterator_tag category, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        std.bn* end = (std.bn*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / StringSize * StringSize);
        for (std.bn* source = _First; source != _Last; source = (std.bn*)((byte*)source + StringSize))
        {
            fns((std.bn*)((byte*)_Dest + ((byte*)source - (byte*)_First)), source);
        }
        return end;
    }

    internal static unsafe std.bn* UninitializedCopyStringsForward(std.bn* _First, std.bn* _Last, std.bn* _Dest, std.forward_iterator_tag category, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        while (_First != _Last)
        {
            fns(_Dest, _First);
            _Dest = (std.bn*)((byte*)_Dest + StringSize);
            _First = (std.bn*)((byte*)_First + StringSize);
        }
        return _Dest;
    }

    [SpecialName]
    internal static unsafe ATL.CComBSTR* ConstructBstr(ATL.CComBSTR* bstr, ATL.CComBSTR* src)
    {
        char* copy = CopyBstr(src);
        *(char**)bstr = copy;
        // A null source gives a null copy legitimately; only a null copy of a non-null source
        // counts as out of memory.
        if (*(char**)src != null && copy == null)
        {
            eao(E_OutOfMemory);
        }
        return bstr;
    }

    internal static unsafe char* CopyBstr(ATL.CComBSTR* bstr)
    {
        char* text = *(char**)bstr;
        if (text == null)
        {
            return null;
        }
        // Copying by byte length keeps the whole BSTR, including embedded nulls and an odd byte
        // count, not just the text up to the first null.
        return SysAllocStringByteLen((sbyte*)text, SysStringByteLen(text));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBstrNull(ATL.CComBSTR* bstr)
    {
        return *(char**)bstr == null;
    }

    [SpecialName]
    internal static unsafe ATL.CComVariant* ConstructVariant(ATL.CComVariant* variant, ATL.CComVariant* varSrc)
    {
        *(short*)variant = VtEmpty;
        int hr = VariantCopy((tagVARIANT*)variant, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            *(short*)variant = VtError;
            *(int*)((byte*)variant + 8) = hr;
            eao(hr);
        }
        return variant;
    }

    internal static unsafe int CopyVariantRaw(ATL.CComVariant* variant, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)variant, pSrc);
    }

    internal static unsafe void CopyVariant(ATL.CComVariant* variant, tagVARIANT* pSrc)
    {
        int hr = VariantCopy((tagVARIANT*)variant, pSrc);
        if (hr < 0)
        {
            *(short*)variant = VtError;
            *(int*)((byte*)variant + 8) = hr;
            eao(hr);
        }
    }

    [SpecialName]
    internal static unsafe ATL.CHandle* MoveConstructHandle(ATL.CHandle* handle, ATL.CHandle* h)
    {
        void* value = *(void**)h;
        *(void**)h = null;
        *(void**)handle = value;
        return handle;
    }

    internal static unsafe void AttachHandle(ATL.CHandle* handle, void* h)
    {
        *(void**)handle = h;
    }

    internal static unsafe void* DetachHandle(ATL.CHandle* handle)
    {
        void* value = *(void**)handle;
        *(void**)handle = null;
        return value;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* ConstructReleaseManagedClassFactories(ATL.CAtlReleaseManagedClassFactories* factories)
    {
        return factories;
    }

    internal static unsafe void RegisterReleaseManagedClassFactories()
    {
        _atexit_m(&fdw);
    }

    [SpecialName]
    internal static unsafe ATL.CRegKey* MoveConstructRegKey(ATL.CRegKey* regKey, ATL.CRegKey* key)
    {
        HKEY__* handle = *(HKEY__**)key;
        *(HKEY__**)key = null;
        *(int*)((byte*)key + 4) = 0;
        *(HKEY__**)regKey = handle;
        *(int*)((byte*)regKey + 4) = 0;
        return regKey;
    }

    internal static unsafe void FreeDispidName(ATL.CComTypeInfoHolder.stringdispid* entry)
    {
        SysFreeString(*(char**)entry);
    }

    internal static unsafe int KillProcess(uint ProcessId)
    {
        void* process = OpenProcess(ProcessTerminate, 0, ProcessId);
        if (process == null)
        {
            // Returns 0 when the process cannot be opened, and 1 only when TerminateProcess
            // succeeds.
            return 0;
        }
        return TerminateProcess(process, 0u) != 0 ? 1 : 0;
    }

    internal static unsafe void DeleteProcess(char* Target, hPinfo* pAll, uint all)
    {
        for (uint index = 0u; index < all; index++)
        {
            // Each entry is 68 bytes, with the name at the start and the process id at offset 64.
            byte* entry = (byte*)pAll + index * ProcessInfoSize;
            char* name = (char*)entry;
            int position = 0;
            // Matches only the exact name, terminator included, so a target that is a prefix of a
            // longer name does not match.
            while (Target[position] == name[position])
            {
                if (Target[position] == '\0')
                {
                    uint processId = *(uint*)(entry + 64);
                    void* process = OpenProcess(ProcessTerminate, 0, processId);
                    if (process != null)
                    {
                        TerminateProcess(process, 0u);
                    }
                    // Stops after the first matching entry even if the process could not be
                    // opened; later entries with the same name are left running.
                    return;
                }
                position++;
            }
        }
    }

    internal static unsafe void GetCurrentTimeb(timeb* _Tmb)
    {
        _ftime64((__timeb64*)_Tmb);
    }

    internal static unsafe ATL.CComBSTR* ConstructBstr(ATL.CComBSTR* bstr, char* pSrc)
    {
        if (pSrc == null)
        {
            *(char**)bstr = null;
        }
        else
        {
            char* text = SysAllocString(pSrc);
            *(char**)bstr = text;
            if (text == null)
            {
                eao(E_OutOfMemory);
            }
        }
        return bstr;
    }

    internal static unsafe int AppendBstr(ATL.CComBSTR* bstr, char* lpsz, int nLen)
    {
        if (lpsz == null)
        {
            return 0;
        }
        char* current = *(char**)bstr;
        // Appending nothing to an existing string changes nothing; with a null current string and
        // zero length an empty string is still allocated.
        if (current != null && nLen == 0)
        {
            return 0;
        }
        int length = (int)SysStringLen(current);
        // Catches the combined length wrapping past int.MaxValue.
        if (nLen + length < length)
        {
            return E_OutOfMemory;
        }
        // Lengths are in characters and copies in bytes: "ab" plus "cde" allocates 5 characters,
        // copies 4 bytes, then 6 bytes at character offset 2.
        char* combined = SysAllocStringLen(null, (uint)(nLen + length));
        if (combined == null)
        {
            return E_OutOfMemory;
        }
        if (SysStringLen(*(char**)bstr) > 0u)
        {
            dzd(combined, (uint)((nLen + length) << 1), *(char**)bstr, (uint)(length << 1));
        }
        uint appendBytes = (uint)(nLen * 2);
        dzd(combined + length, appendBytes, lpsz, appendBytes);
        combined[nLen + length] = '\0';
        // The old string is freed only after the new one is fully built, so a failed allocation
        // leaves the original unchanged.
        SysFreeString(*(char**)bstr);
        *(char**)bstr = combined;
        return 0;
    }

    internal static unsafe int AppendBstr(ATL.CComBSTR* bstr, char* lpsz)
    {
        int length = lstrlenW(lpsz);
        return AppendBstr(bstr, lpsz, length);
    }

    internal static unsafe ATL.CComBSTR* AppendBstrOrThrow(ATL.CComBSTR* bstr, char* pszSrc)
    {
        int length = lstrlenW(pszSrc);
        int hr = AppendBstr(bstr, pszSrc, length);
        if (hr < 0)
        {
            eao(hr);
        }
        return bstr;
    }

    internal static unsafe uint GetBstrLength(ATL.CComBSTR* bstr)
    {
        return SysStringLen(*(char**)bstr);
    }

    internal static unsafe ATL.CComBSTR* AssignBstr(ATL.CComBSTR* bstr, char* pSrc)
    {
        char* current = *(char**)bstr;
        // Assigning the string's own buffer is a no-op; otherwise it would be freed before being
        // copied.
        if (pSrc != current)
        {
            SysFreeString(current);
            if (pSrc != null)
            {
                char* copy = SysAllocString(pSrc);
                *(char**)bstr = copy;
                if (copy != null)
                {
                    return bstr;
                }
                eao(E_OutOfMemory);
            }
            *(char**)bstr = null;
        }
        return bstr;
    }

    internal static unsafe ATL.CComBSTR* ConstructBstr(ATL.CComBSTR* bstr, sbyte* pSrc)
    {
        if (pSrc != null)
        {
            char* text = A2WBSTR(pSrc, -1);
            *(char**)bstr = text;
            if (text != null)
            {
                return bstr;
            }
            eao(E_OutOfMemory);
        }
        *(char**)bstr = null;
        return bstr;
    }

    internal static unsafe void MarkIoacOptionSet(CCDMonSrv.REQINPUT* request)
    {
        *(int*)((byte*)request + 64) |= 8;
    }

    internal static unsafe void SetIoacOption(CCDMonSrv.REQINPUT* request, CCDMonSrv.IOAC_OPTION value)
    {
        *(int*)((byte*)request + 64) |= 8;
        *(int*)((byte*)request + 20) = (int)value;
    }

    internal static unsafe std.bn* GetResponseText(CCDMonSrv.REQOUTPUT* response)
    {
        return *(std.bn**)((byte*)response + 8);
    }

    internal static unsafe byte toHex(byte* x)
    {
        byte value = *x;
        // Maps 0..9 to '0'..'9' and 10..15 to 'A'..'F'; 11 gives 66, which is 'B'.
        return (byte)(value > 9 ? value + 55 : value + 48);
    }

    internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    internal static unsafe void GetCurrentTimebAlternate(timeb* _Tmb)
    {
        _ftime64((__timeb64*)_Tmb);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInDllMain()
    {
        // The value uint.MaxValue means no DllMain notification is in progress.
        return __native_dllmain_reason != uint.MaxValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInProcessAttach()
    {
        return __native_dllmain_reason == 1u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInProcessDetach()
    {
        return __native_dllmain_reason == 0u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInVcclrit()
    {
        return __native_vcclrit_reason != uint.MaxValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode()
    {
        if (!IsInDllMain())
        {
            return true;
        }
        if (IsInVcclrit())
        {
            return true;
        }
        // Inside DllMain, managed code is allowed only in vcclrit or for reasons other than
        // process attach (1) and detach (0).
        return !IsInProcessAttach() && !IsInProcessDetach();
    }

    internal static unsafe int DefaultDomainCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        return (feu() && !dop) || (fev() && !dor && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDefaultDomainInitialized()
    {
        return doq;
    }

    internal static void ClearInitializerCount()
    {
        doh = 0;
    }

    internal static void ClearUninitializerCount()
    {
        dnx = 0;
    }

    internal static void ClearEnteringFlag()
    {
        doc = false;
    }

    internal static void ResetAppDomainState()
    {
        dok = f.Progress.State.Uninitialized;
    }

    internal static void ResetProcessState()
    {
        dof = f.Progress.State.Uninitialized;
    }

    internal static void ResetNativeState()
    {
        don = f.Progress.State.Uninitialized;
    }

    internal static void ResetManagedState()
    {
        doa = f.Progress.State.Uninitialized;
    }

    internal static unsafe void InitializeDefaultDomain(f.LanguageSupport* support)
    {
        ffx((agj*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        fey();
    }

    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(f.LanguageSupport* support)
    {
        ffx((agj*)support, "The C++ module failed to load during registration for the unload events.\n");
        fpc(new EventHandler(ffq));
    }

    internal static void CallAppExitCallback()
    {
        _app_exit_callback();
    }

    internal static unsafe int DefaultDomainExitCallback(void* cookie)
    {
        _exit_callback();
        dop = false;
        // _cexit runs only when dpa is set, and the startup state is reset so a later start-up
        // sees it as uninitialised.
        if (dpa)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            dpa = false;
        }
        dor = false;
        return 0;
    }
}
