/*
 * Provides low-level helpers that read and write fixed int-sized offsets through casts on 32-bit
 * layouts. They cover constructors, swaps and accessors for Json.Value.CZString keys and
 * Json.Value records, type predicates keyed on a type byte, and begin/end, size, capacity,
 * allocation and teardown routines for several contiguous buffers and a node-linked container. A
 * Json.Value keeps its payload in its first eight bytes, its type code in the low byte of word 2
 * and a zeroed word 3; buffers keep first, last and end pointers in words 3 to 5; iterators hold a
 * container tag in word 0 and a position in word 1. Iterator builders copy the tag from word 0 of
 * their source so that the comparison helpers can reject iterators from different or unset
 * containers.
 */
using System;
using System.Runtime.CompilerServices;

unsafe partial class Module1 {
    /// <summary>
    /// Zeroes only the first word of the record and leaves the other bytes as they were; the same
    /// pointer is returned so calls can be chained.
    /// </summary>
    internal static Json.Value.CommentInfo* elo(Json.Value.CommentInfo* self) {
        *((int*)self) = 0;
        return self;
    }
    
    /// <summary>
    /// Builds an index-style key: word 0, the text pointer read by ely, is set to null, and word 1
    /// holds the index that elx returns and that elz tests against zero.
    /// </summary>
    internal static Json.Value.CZString* elr(Json.Value.CZString* self, int index) {
        *((int*)self) = 0;
        ((int*)self)[1] = index;
        return self;
    }
    
    /// <summary>
    /// Exchanges both words of two keys in place, the text pointer first and then the index.
    /// </summary>
    internal static void elt(Json.Value.CZString* self, Json.Value.CZString* other) {
        // When both pointers are the same key the exchange is skipped; the result would be
        // unchanged either way.
        if (self != other) {
            sbyte* text = (sbyte*)(((int*)self)[0]);
            (((int*)self)[0]) = (((int*)other)[0]);
            (((int*)other)[0]) = (int)text;
        }
        // The index words are compared by address as well, so a key swapped with itself ends
        // unchanged.
        var otherIndex = (((int*)other) + 1);
        var ownIndex = (((int*)self) + 1);
        if (ownIndex != otherIndex) {
            var index = ownIndex[0];
            ownIndex[0] = otherIndex[0];
            otherIndex[0] = index;
        }
    }
    
    internal static int elx(Json.Value.CZString* self) {
        return (((int*)self)[1]);
    }
    
    internal static sbyte* ely(Json.Value.CZString* self) {
        return (sbyte*)(((int*)self)[0]);
    }
    
    /// <summary>
    /// True when word 1 is 0: a key built by elr(self, 0) gives true, and one built by elr(self, 5)
    /// gives false.
    /// </summary>
    internal static bool elz(Json.Value.CZString* self) {
        return (byte)((((int*)self)[1]) == 0 ? 1 : 0) != 0;
    }
    
    /// <summary>
    /// Resets a value to the given type code with a zero payload. The type byte is written first,
    /// then bit 8 of the same word is cleared (the mask -257 keeps every bit except the one worth
    /// 256), word 3 is zeroed, and the switch writes a payload sized to the type.
    /// </summary>
    internal static Json.Value* ema(Json.Value* self, Json.ValueType type) {
        *((sbyte*)((((int*)self) + 2))) = (sbyte)((int)(type));
        (((int*)self)[2]) = ((((int*)self)[2]) & -257);
        (((int*)self)[3]) = ((int)(0));
        // Codes outside 1 to 7, including 0, leave the payload words as they were.
        switch ((int)type) {
            case 1:
            case 2: {
                ((int*)self)[0] = 0;
                break;
            }
            // Code 3 clears eight bytes through a double, covering words 0 and 1.
            case 3: {
                ((double*)self)[0] = 0;
                break;
            }
            case 4: {
                ((int*)self)[0] = 0;
                break;
            }
            // Code 5 clears just the first byte, the same byte the bool overload writes.
            case 5: {
                *((sbyte*)self) = 0;
                break;
            }
            // Codes 6 and 7 share one path: a 32-byte block is allocated and passed to emb, and
            // its address becomes the payload in word 0.
            case 6:
            case 7: {
                var map = (std.xc*)@new(32u);
                try {
                    std.xc* created = null;
                    // If the allocation yields null, emb is not called and the payload is stored
                    // as null.
                    if (map != null) {
                        created = emb(map);
                    }
                    ((int*)self)[0] = (int)created;
                } catch {
                    delete(map);
                    throw;
                }
                break;
            }
        }
        return self;
    }
    
    /// <summary>
    /// Stores an int payload under type code 1; only the low byte of word 2 is written, so its
    /// other bits are kept.
    /// </summary>
    internal static Json.Value* ema(Json.Value* self, int value) {
        *((sbyte*)((((int*)self) + 2))) = (sbyte)((int)(1));
        (((int*)self)[3]) = ((int)(0));
        ((int*)self)[0] = value;
        return self;
    }
    
    /// <summary>
    /// Stores the unsigned value bit for bit under type code 2; for example 4000000000 sits in word
    /// 0 as the int -294967296 and reads back unsigned.
    /// </summary>
    internal static Json.Value* ema(Json.Value* self, uint value) {
        *((sbyte*)((((int*)self) + 2))) = (sbyte)((int)(2));
        (((int*)self)[3]) = ((int)(0));
        ((int*)self)[0] = ((int)(value));
        return self;
    }
    
    /// <summary>
    /// Type code 3, with the double spanning words 0 and 1.
    /// </summary>
    internal static Json.Value* ema(Json.Value* self, double value) {
        *((sbyte*)((((int*)self) + 2))) = (sbyte)((int)(3));
        (((int*)self)[3]) = ((int)(0));
        ((double*)self)[0] = value;
        return self;
    }
    
    /// <summary>
    /// Type code 4. Only the pointer held in the first word of the static string is copied, so the
    /// text itself is shared; bit 8 of word 2 is cleared as in the type-code overload.
    /// </summary>
    internal static Json.Value* ema(Json.Value* self, Json.StaticString* value) {
        *((sbyte*)((((int*)self) + 2))) = (sbyte)((int)(4));
        (((int*)self)[2]) = ((((int*)self)[2]) & -257);
        (((int*)self)[3]) = ((int)(0));
        ((int*)self)[0] = ((int*)value)[0];
        return self;
    }
    
    /// <summary>
    /// Type code 5, written into the first byte of word 0 only.
    /// </summary>
    internal static Json.Value* ema(Json.Value* self, bool value) {
        *((sbyte*)((((int*)self) + 2))) = (sbyte)((int)(5));
        (((int*)self)[3]) = ((int)(0));
        ((bool*)self)[0] = value;
        return self;
    }
    
    /// <summary>
    /// Forwards both operands, reinterpreted as std.wy, to eou and returns the left operand so the
    /// call can be chained.
    /// </summary>
    [SpecialName]
    internal static std.xc* emb(std.xc* self, std.xc* other) {
        eou(((std.wy*)((void*)self)), ((std.wy*)((void*)other)));
        return self;
    }
    
    /// <summary>
    /// Reads back the code that the ema overloads write into the low byte of word 2.
    /// </summary>
    internal static Json.ValueType emi(Json.Value* self) {
        return (Json.ValueType)(*((sbyte*)((((int*)self) + 2))));
    }
    
    internal static int emj(Json.Value* self, Json.Value* other) {
        return 0;
    }
    
    /// <summary>
    /// Negation of emk with the operands in the same order.
    /// </summary>
    internal static bool eml(Json.Value* self, Json.Value* other) {
        return (byte)(!emk(self, other) ? 1 : 0) != 0;
    }
    
    internal static bool emm(Json.Value* self, Json.Value* other) {
        return (byte)(!emk(self, other) ? 1 : 0) != 0;
    }
    
    /// <summary>
    /// Answers with the operands reversed: emn(a, b) is emk(b, a).
    /// </summary>
    internal static bool emn(Json.Value* self, Json.Value* other) {
        return emk(other, self);
    }
    
    /// <summary>
    /// Negation of emo with the operands in the same order.
    /// </summary>
    internal static bool emp(Json.Value* self, Json.Value* other) {
        return (byte)(!emo(self, other) ? 1 : 0) != 0;
    }
    
    /// <summary>
    /// Returns word 0 as a text pointer without checking the type code.
    /// </summary>
    internal static sbyte* emq(Json.Value* self) {
        return (sbyte*)(((int*)self)[0]);
    }
    
    /// <summary>
    /// Only codes 0, 6 and 7 can count as empty; any other code returns false before emx is asked
    /// for a count.
    /// </summary>
    internal static bool emy(Json.Value* self) {
        var type = *((sbyte*)((((int*)self) + 2)));
        if (type != 0 && type != 6 && type != 7) {
            return false;
        }
        // For codes 0, 6 and 7 the answer is whether emx reports zero elements.
        return emx(self) == 0u;
    }
    
    /// <summary>
    /// True only for type code 0.
    /// </summary>
    internal static bool emz(Json.Value* self) {
        return (byte)((byte)((*((sbyte*)((((int*)self) + 2))) == 0 ? 1 : 0) != 0 ? 1 : 0) != 0 ? 1 : 0) != 0;
    }
    
    /// <summary>
    /// Looks up by raw text and passes false as eng's third argument; the StaticString overload
    /// passes true.
    /// </summary>
    internal static Json.Value* ene(Json.Value* self, sbyte* key) {
        return eng(self, key, 0 != 0);
    }
    
    /// <summary>
    /// True when the index is below the count reported by emx: with a count of 3, indexes 0 to 2
    /// pass and 3 fails.
    /// </summary>
    internal static bool eni(Json.Value* self, uint index) {
        return (byte)((byte)(index < emx(self) ? 1 : 0) != 0 ? 1 : 0) != 0;
    }
    
    /// <summary>
    /// Converts the key with fgz before making the same eng call as the raw-text overload.
    /// </summary>
    internal static Json.Value* ene(Json.Value* self, std.bn* key) {
        var name = fgz(key);
        return eng(self, name, 0 != 0);
    }
    
    /// <summary>
    /// Converts the key with fgz and forwards it to fwt.
    /// </summary>
    internal static Json.Value* fwu(Json.Value* self, std.bn* key) {
        return fwt(self, fgz(key));
    }
    
    /// <summary>
    /// Takes the text pointer from the first word of the static string and passes true to eng.
    /// </summary>
    internal static Json.Value* ene(Json.Value* self, Json.StaticString* key) {
        var name = (sbyte*)(((int*)key)[0]);
        return eng(self, name, 1 != 0);
    }
    
    internal static bool enn(Json.Value* self) {
        return (byte)((byte)((*((sbyte*)((((int*)self) + 2))) == 0 ? 1 : 0) != 0 ? 1 : 0) != 0 ? 1 : 0) != 0;
    }
    
    internal static bool eno(Json.Value* self) {
        return (byte)((byte)((*((sbyte*)((((int*)self) + 2))) == 5 ? 1 : 0) != 0 ? 1 : 0) != 0 ? 1 : 0) != 0;
    }
    
    internal static bool enp(Json.Value* self) {
        return (byte)((byte)((*((sbyte*)((((int*)self) + 2))) == 1 ? 1 : 0) != 0 ? 1 : 0) != 0 ? 1 : 0) != 0;
    }
    
    internal static bool enq(Json.Value* self) {
        return (byte)((byte)((*((sbyte*)((((int*)self) + 2))) == 2 ? 1 : 0) != 0 ? 1 : 0) != 0 ? 1 : 0) != 0;
    }
    
    /// <summary>
    /// True for codes 1, 2 and 5, the codes set by the int, uint and bool overloads of ema; code 3
    /// is rejected here but accepted by ent.
    /// </summary>
    internal static bool enr(Json.Value* self) {
        switch (*((sbyte*)((((int*)self) + 2)))) {
            case 1:
            case 2:
            case 5:
                return true;
        }
        return false;
    }
    
    internal static bool ens(Json.Value* self) {
        return (byte)((byte)((*((sbyte*)((((int*)self) + 2))) == 3 ? 1 : 0) != 0 ? 1 : 0) != 0 ? 1 : 0) != 0;
    }
    
    /// <summary>
    /// Like enr, but it also accepts code 3, the double payload.
    /// </summary>
    internal static bool ent(Json.Value* self) {
        switch (*((sbyte*)((((int*)self) + 2)))) {
            case 1:
            case 2:
            case 3:
            case 5:
                return true;
        }
        return false;
    }
    
    internal static bool enu(Json.Value* self) {
        return (byte)((byte)((*((sbyte*)((((int*)self) + 2))) == 4 ? 1 : 0) != 0 ? 1 : 0) != 0 ? 1 : 0) != 0;
    }
    
    /// <summary>
    /// Accepts code 0 as well as 6, so a value with code 0 passes both this check and enw.
    /// </summary>
    internal static bool env(Json.Value* self) {
        switch (*((sbyte*)((((int*)self) + 2)))) {
            case 0:
            case 6:
                return true;
        }
        return false;
    }
    
    internal static bool enw(Json.Value* self) {
        switch (*((sbyte*)((((int*)self) + 2)))) {
            case 0:
            case 7:
                return true;
        }
        return false;
    }
    
    /// <summary>
    /// Converts the comment with fgz and forwards it, with the same placement, to the enx overload
    /// that takes text.
    /// </summary>
    internal static void enx(Json.Value* self, std.bn* comment, Json.CommentPlacement placement) {
        enx(self, fgz(comment), placement);
    }
    
    internal static void eoh(Json.Path* self, std.bn* path, int location) {
    }
    
    /// <summary>
    /// Builds an iterator at the first slot of the buffer of four-byte pointers. The result is
    /// cleared, first &lt;= last is checked, and then word 0 takes the container tag from word 0 of
    /// self and word 1 takes the position.
    /// </summary>
    internal static std.wz* eom(std.xe* self, std.wz* result) {
        var first = (Json.PathArgument**)(((int*)self)[3]);
        ((int*)result)[0] = 0;
        if (!((uint)first <= (uint)(((int*)self)[4]))) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        ((int*)result)[1] = (int)first;
        return result;
    }
    
    /// <summary>
    /// Same pattern as eom, positioned at word 4, the slot one past the last used one.
    /// </summary>
    internal static std.wz* eon(std.xe* self, std.wz* result) {
        var last = (Json.PathArgument**)(((int*)self)[4]);
        ((int*)result)[0] = 0;
        if (!((uint)(((int*)self)[3]) <= (uint)last)) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        ((int*)result)[1] = (int)last;
        return result;
    }
    
    /// <summary>
    /// Same pattern as eom for the buffer of 36-byte elements, positioned at its first element.
    /// </summary>
    internal static std.xa* eor(std.xf* self, std.xa* result) {
        var first = (Json.PathArgument*)(((int*)self)[3]);
        ((int*)result)[0] = 0;
        if (!((uint)first <= (uint)(((int*)self)[4]))) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        ((int*)result)[1] = (int)first;
        return result;
    }
    
    /// <summary>
    /// End position, taken from word 4, of the 36-byte buffer.
    /// </summary>
    internal static std.xa* eos(std.xf* self, std.xa* result) {
        var last = (Json.PathArgument*)(((int*)self)[4]);
        ((int*)result)[0] = 0;
        if (!((uint)(((int*)self)[3]) <= (uint)last)) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        ((int*)result)[1] = (int)last;
        return result;
    }
    
    /// <summary>
    /// Word 1 takes word 6 of the container, the head node whose fields ern, ers and err expose;
    /// word 0 takes the container tag.
    /// </summary>
    internal static std.wy.iterator* eox(std.wy* self, std.wy.iterator* result) {
        (((int*)result)[1]) = (((int*)self)[6]);
        ((int*)result)[0] = (((int*)self)[0]);
        return result;
    }
    
    /// <summary>
    /// The element count is kept in word 7 rather than computed from the nodes.
    /// </summary>
    internal static uint eoy(std.wy* self) {
        return (uint)(((int*)self)[7]);
    }
    
    internal static bool eoz(std.wy* self) {
        return (byte)((byte)((((int*)self)[7]) == 0 ? 1 : 0) != 0 ? 1 : 0) != 0;
    }
    
    /// <summary>
    /// Finds the node for the key with erm and wraps it in an iterator bound to this container.
    /// </summary>
    internal static std.wy.iterator* epe(std.wy* self, std.wy.iterator* result, Json.Value.CZString* _Keyval) {
        var node = erm(self, _Keyval);
        ((int*)result)[0] = 0;
        (((int*)result)[1]) = (int)node;
        // Word 0 of the result stays zero until the container is confirmed non-null.
        if (self == ((std.wy*)((void*)null))) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        return result;
    }
    
    /// <summary>
    /// Default iterator with neither a container tag nor a position, so epn and epo reject it.
    /// </summary>
    internal static std.wy.iterator* epf(std.wy.iterator* self) {
        ((int*)self)[0] = 0;
        (((int*)self)[1]) = 0;
        return self;
    }
    
    /// <summary>
    /// Reinterprets the iterator as a const_iterator, passes it to ese and returns the same object.
    /// </summary>
    internal static std.wy.iterator* epi(std.wy.iterator* self) {
        ese(((std.wy.const_iterator*)((void*)self)));
        return self;
    }
    
    /// <summary>
    /// Same as epi, but through esd.
    /// </summary>
    internal static std.wy.iterator* epj(std.wy.iterator* self) {
        esd(((std.wy.const_iterator*)((void*)self)));
        return self;
    }
    
    internal static std.wy.const_iterator* epl(std.wy.const_iterator* self) {
        ese(self);
        return self;
    }
    
    internal static std.wy.const_iterator* epm(std.wy.const_iterator* self) {
        esd(self);
        return self;
    }
    
    /// <summary>
    /// Compares positions for equality. Both iterators must carry the same non-zero container tag,
    /// otherwise _invalid_parameter_noinfo is called before the positions are compared.
    /// </summary>
    internal static bool epn(std.wy.const_iterator* self, std.wy.const_iterator* _Right) {
        var container = (((int*)self)[0]);
        if (container == 0 || container != (((int*)_Right)[0])) {
            _invalid_parameter_noinfo();
        }
        return (((int*)self)[1]) == (((int*)_Right)[1]);
    }
    
    /// <summary>
    /// Inequality counterpart of epn, with the same tag check.
    /// </summary>
    internal static bool epo(std.wy.const_iterator* self, std.wy.const_iterator* _Right) {
        var container = (((int*)self)[0]);
        if (container == 0 || container != (((int*)_Right)[0])) {
            _invalid_parameter_noinfo();
        }
        return (((int*)self)[1]) != (((int*)_Right)[1]);
    }
    
    /// <summary>
    /// Same checked equality for iterators over the pointer buffer.
    /// </summary>
    internal static bool epv(std.wz* self, std.wz* _Right) {
        var container = (((int*)self)[0]);
        if (container == 0 || container != (((int*)_Right)[0])) {
            _invalid_parameter_noinfo();
        }
        return (((int*)self)[1]) == (((int*)_Right)[1]);
    }
    
    /// <summary>
    /// Checked inequality for iterators over the 36-byte buffer.
    /// </summary>
    internal static bool epy(std.xa* self, std.xa* _Right) {
        var container = (((int*)self)[0]);
        if (container == 0 || container != (((int*)_Right)[0])) {
            _invalid_parameter_noinfo();
        }
        return (((int*)self)[1]) != (((int*)_Right)[1]);
    }
    
    /// <summary>
    /// Releases the four-byte block that eql stores in word 0.
    /// </summary>
    internal static void epz(std.xj* self) {
        delete((void*)(((int*)self)[0]));
    }
    
    /// <summary>
    /// Releases the four-byte block that equ stores in word 0.
    /// </summary>
    internal static void eqa(std.xn* self) {
        delete((void*)(((int*)self)[0]));
    }
    
    internal static void eqb(std.xv* self) {
        delete((void*)(((int*)self)[0]));
    }
    
    internal static void eqc(std.xw* self) {
        delete((void*)(((int*)self)[0]));
    }
    
    internal static void eqd(std.xx* self) {
        delete((void*)(((int*)self)[0]));
    }
    
    internal static void eqe(std.xy* self) {
        delete((void*)(((int*)self)[0]));
    }
    
    /// <summary>
    /// Capacity in four-byte slots, computed as (end - first) shifted right by 2; a buffer with a
    /// null first pointer reports 0. For example, first 0x1000 and end 0x1010 give 4.
    /// </summary>
    internal static uint eqf(std.xe* self) {
        var first = (((int*)self)[3]);
        int capacity;
        if (first == 0) {
            capacity = 0;
        } else {
            capacity = ((((int*)self)[5]) - first) >> 2;
        }
        return (uint)(capacity);
    }
    
    /// <summary>
    /// End iterator with the same checks as the other eon overload, returned in a std.xz result.
    /// </summary>
    internal static std.xz* eon(std.xe* self, std.xz* result) {
        var last = (Json.PathArgument**)(((int*)self)[4]);
        ((int*)result)[0] = 0;
        if (!((uint)(((int*)self)[3]) <= (uint)last)) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        ((int*)result)[1] = (int)last;
        return result;
    }
    
    /// <summary>
    /// Count of used slots, (last - first) / 4: first 0x1000 and last 0x100C give 3.
    /// </summary>
    internal static uint eqg(std.xe* self) {
        return (uint)(((((int*)self)[4]) - (((int*)self)[3])) >> 2);
    }
    
    /// <summary>
    /// Allocates room for _Capacity pointers and points first, last and end at it, with last equal
    /// to first so the buffer starts empty. For a zero capacity it returns false and leaves all
    /// three pointers null.
    /// </summary>
    internal static bool eqi(std.xe* self, uint _Capacity) {
        ((int*)self)[3] = 0;
        ((int*)self)[4] = 0;
        ((int*)self)[5] = 0;
        if (_Capacity == 0) {
            return 0 != 0;
        }
        // 1073741823 is the largest count whose size at 4 bytes each fits in 32 bits (4294967292);
        // larger requests go to eti.
        if (1073741823 < _Capacity) {
            eti();
        }
        // The allocator object sits at word 2 of the buffer and is passed to etl.
        var buffer = etl(((std.xg*)((void*)(((int*)self) + 2))), _Capacity);
        (((int*)self)[3]) = (int)buffer;
        (((int*)self)[4]) = (int)buffer;
        (((int*)self)[5]) = (int)_Capacity * 4 + (int)buffer;
        return 1 != 0;
    }
    
    /// <summary>
    /// Frees the storage without any per-element cleanup, then nulls all three pointers, so a
    /// second call does nothing.
    /// </summary>
    internal static void eqj(std.xe* self) {
        var first = (((int*)self)[3]);
        if (first != 0) {
            delete((void*)first);
        }
        (((int*)self)[3]) = 0;
        (((int*)self)[4]) = 0;
        (((int*)self)[5]) = 0;
    }
    
    /// <summary>
    /// Writes the pointer found at _Val into _Count consecutive slots starting at _Ptr and returns
    /// the slot just past them: with _Count 3 the result is _Ptr plus 12 bytes. A zero count writes
    /// nothing and returns _Ptr.
    /// </summary>
    internal static Json.PathArgument** eqk(std.xe* self, Json.PathArgument** _Ptr, uint _Count, Json.PathArgument** _Val) {
        Json.PathArgument** cursor;
        var remaining = _Count;
        cursor = _Ptr;
        if (0 < _Count) {
            do {
                *((int*)cursor) = *((int*)_Val);
                remaining = remaining - 1;
                cursor = (Json.PathArgument**)((byte*)cursor + 4);
            } while (remaining > 0);
        }
        return (Json.PathArgument**)((byte*)_Ptr + (int)(_Count * 4));
    }
    
    /// <summary>
    /// Allocates a four-byte block that holds a back-pointer to self and stores the block's address
    /// in word 0 of self; if the allocation yields null, null is stored. The allocator argument is
    /// not read.
    /// </summary>
    internal static std.xj* eql(std.xj* self, std.xg* _Al) {
        var block = @new(4u);
        std._Aux_cont* proxy = null;
        try {
            if (block != null) {
                ((int*)block)[0] = (int)self;
                proxy = (std._Aux_cont*)block;
            }
        } catch {
            // If anything inside the try throws, the block is freed before the exception is
            // rethrown.
            delete(block, block);
            throw;
        }
        (((int*)self)[0]) = (int)proxy;
        return self;
    }
    
    internal static void eqm(std.ya* self) {
        delete((void*)(((int*)self)[0]));
    }
    
    internal static std.xg* eqn(std.xg* self) {
        return self;
    }
    
    [SpecialName]
    internal static std.xg* eqn(std.xg* self, std.xg* other) {
        return self;
    }
    
    /// <summary>
    /// Capacity in 36-byte elements: first 0x1000 and end 0x1048 give 2.
    /// </summary>
    internal static uint eqo(std.xf* self) {
        var first = (((int*)self)[3]);
        int capacity;
        if (first == 0) {
            capacity = 0;
        } else {
            capacity = ((((int*)self)[5]) - first) / 36;
        }
        return (uint)(capacity);
    }
    
    /// <summary>
    /// End iterator for the 36-byte buffer, returned in a std.yb result.
    /// </summary>
    internal static std.yb* eos(std.xf* self, std.yb* result) {
        var last = (Json.PathArgument*)(((int*)self)[4]);
        ((int*)result)[0] = 0;
        if (!((uint)(((int*)self)[3]) <= (uint)last)) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        ((int*)result)[1] = (int)last;
        return result;
    }
    
    /// <summary>
    /// Used count in 36-byte elements, (last - first) / 36.
    /// </summary>
    internal static uint eqp(std.xf* self) {
        return (uint)(((((int*)self)[4]) - (((int*)self)[3])) / 36);
    }
    
    /// <summary>
    /// Same scheme as eqi with 36-byte elements. 119304647 × 36 = 4294967292 is the largest size
    /// that fits in 32 bits, so larger counts go to etp.
    /// </summary>
    internal static bool eqr(std.xf* self, uint _Capacity) {
        ((int*)self)[3] = 0;
        ((int*)self)[4] = 0;
        ((int*)self)[5] = 0;
        if (_Capacity == 0) {
            return 0 != 0;
        }
        if (119304647 < _Capacity) {
            etp();
        }
        // The allocator at word 2 is passed to ets.
        var buffer = ets(((std.xk*)((void*)(((int*)self) + 2))), _Capacity);
        (((int*)self)[3]) = (int)buffer;
        (((int*)self)[4]) = (int)buffer;
        (((int*)self)[5]) = (int)_Capacity * 36 + (int)buffer;
        return 1 != 0;
    }
    
    /// <summary>
    /// Calls fgy on each 36-byte element from first up to last, treating each as std.bn, then frees
    /// the storage and nulls all three pointers. Slots between last and end are not passed to fgy.
    /// </summary>
    internal static void eqs(std.xf* self) {
        var first = (((int*)self)[3]);
        if (first != 0) {
            var last = (Json.PathArgument*)(((int*)self)[4]);
            var current = (Json.PathArgument*)first;
            if (current != last) {
                do {
                    fgy(((std.bn*)((void*)current)));
                    current = (Json.PathArgument*)((byte*)current + 36);
                } while (current != last);
            }
            delete((void*)(((int*)self)[3]));
        }
        (((int*)self)[3]) = 0;
        (((int*)self)[4]) = 0;
        (((int*)self)[5]) = 0;
    }
    
    /// <summary>
    /// Same back-pointer block scheme as eql, for std.xn.
    /// </summary>
    internal static std.xn* equ(std.xn* self, std.xk* _Al) {
        var block = @new(4u);
        std._Aux_cont* proxy = null;
        try {
            if (block != null) {
                ((int*)block)[0] = (int)self;
                proxy = (std._Aux_cont*)block;
            }
        } catch {
            delete(block, block);
            throw;
        }
        (((int*)self)[0]) = (int)proxy;
        return self;
    }
    
    internal static void eqv(std.yc* self) {
        delete((void*)(((int*)self)[0]));
    }
    
    internal static std.xk* eqw(std.xk* self) {
        return self;
    }
    
    [SpecialName]
    internal static std.xk* eqw(std.xk* self, std.xk* other) {
        return self;
    }
    
    /// <summary>
    /// Byte at offset 40 of a node.
    /// </summary>
    internal static sbyte* eqx(std.xx._Node* _Pnode) {
        return ((sbyte*)_Pnode) + 40;
    }
    
    /// <summary>
    /// Byte at offset 41 of a node; erj stops at any node where this byte is non-zero.
    /// </summary>
    internal static sbyte* eqy(std.xx._Node* _Pnode) {
        return ((sbyte*)_Pnode) + 41;
    }
    
    /// <summary>
    /// Key at offset 16, which is also the start of the payload returned by erd; erw relies on the
    /// same overlap.
    /// </summary>
    internal static Json.Value.CZString* eqz(std.xx._Node* _Pnode) {
        return (Json.Value.CZString*)(((byte*)_Pnode) + 16);
    }
    
    /// <summary>
    /// Offsets 0, 4 and 8 hold node links; erj follows offset 8 recursively and offset 0 in a loop.
    /// </summary>
    internal static std.xx._Node** era(std.xx._Node* _Pnode) {
        return (std.xx._Node**)_Pnode;
    }
    
    internal static std.xx._Node** erb(std.xx._Node* _Pnode) {
        return (std.xx._Node**)(((byte*)_Pnode) + 4);
    }
    
    internal static std.xx._Node** erc(std.xx._Node* _Pnode) {
        return (std.xx._Node**)(((byte*)_Pnode) + 8);
    }
    
    internal static std.xd* erd(std.xx._Node* _Pnode) {
        return ((std.xd*)(((byte*)_Pnode) + 16));
    }
    
    internal static std.xo* erf(std.wy* self, std.xo* result) {
        return result;
    }
    
    internal static std.xb* erg(std.wy* self, std.xb* result) {
        return result;
    }
    
    /// <summary>
    /// Forwards to etu, which fills in result.
    /// </summary>
    internal static std.ye* erh(std.wy* self, std.ye* result, Json.Value.CZString* _Keyval) {
        etu(self, result, _Keyval);
        return result;
    }
    
    /// <summary>
    /// Frees a subtree. At each node whose byte 41 is zero, it first recurses into the link at
    /// offset 8, then saves the link at offset 0, runs enf on the payload at offset 16, deletes the
    /// node and continues with the saved link. Recursion depth therefore follows only the offset-8
    /// links, and a node with a non-zero byte 41 ends the walk without being freed.
    /// </summary>
    internal static void erj(std.wy* self, std.xx._Node* _Rootnode) {
        var node = _Rootnode;
        while (*(((sbyte*)node) + 41) == 0) {
            erj(self, (std.xx._Node*)(((int*)node)[2]));
            var next = (std.xx._Node*)(((int*)node)[0]);
            enf(((std.xd*)(((byte*)node) + 16)));
            delete((void*)node);
            node = next;
        }
    }
    
    /// <summary>
    /// Word 6 holds the head node; this method and the next two return the addresses of the head's
    /// fields at offsets 0, 8 and 4.
    /// </summary>
    internal static std.xx._Node** ern(std.wy* self) {
        return (std.xx._Node**)(((int*)self)[6]);
    }
    
    internal static std.xx._Node** err(std.wy* self) {
        return (std.xx._Node**)((((int*)self)[6]) + 8);
    }
    
    internal static std.xx._Node** ers(std.wy* self) {
        return (std.xx._Node**)((((int*)self)[6]) + 4);
    }
    
    /// <summary>
    /// Reinterprets the payload as the key that begins it.
    /// </summary>
    internal static Json.Value.CZString* erw(std.xd* _Val) {
        return ((Json.Value.CZString*)((void*)_Val));
    }
    
    internal static void erx(std.yf* self) {
        delete((void*)(((int*)self)[0]));
    }
    
    internal static std.xo* ery(std.xo* self) {
        return self;
    }
    
    [SpecialName]
    internal static std.xo* ery(std.xo* self, std.xo* other) {
        return self;
    }
    
    /// <summary>
    /// Delegates the key comparison to elv; the comparator object is not read.
    /// </summary>
    internal static bool erz(std.xb* self, Json.Value.CZString* _Left, Json.Value.CZString* _Right) {
        return elv(_Left, _Right);
    }
    
    /// <summary>
    /// Frees the node; the count is not used.
    /// </summary>
    internal static void esa(std.yg* self, std.xx._Node* _Ptr, uint count) {
        delete(((void*)_Ptr));
    }
    
    /// <summary>
    /// Builds an iterator at _Pnode bound to _Plist's tag; a null list goes to
    /// _invalid_parameter_noinfo before the tag is read.
    /// </summary>
    internal static std.wy.iterator* epf(std.wy.iterator* self, std.xx._Node* _Pnode, std.wy* _Plist) {
        ((int*)self)[0] = 0;
        (((int*)self)[1]) = ((int)((uint)_Pnode));
        if (_Plist == ((std.wy*)((void*)null))) {
            _invalid_parameter_noinfo();
        }
        ((int*)self)[0] = (((int*)_Plist)[0]);
        return self;
    }
    
    /// <summary>
    /// Default const_iterator with a zero tag and a zero position.
    /// </summary>
    internal static std.wy.const_iterator* esc(std.wy.const_iterator* self) {
        ((int*)self)[0] = 0;
        (((int*)self)[1]) = 0;
        return self;
    }
    
    /// <summary>
    /// Returns the position word as a node pointer.
    /// </summary>
    internal static std.xx._Node* esf(std.wy.const_iterator* self) {
        return (std.xx._Node*)(((int*)self)[1]);
    }
    
    /// <summary>
    /// Capacity in 28-byte elements: first 0x1000 and end 0x1038 give 2.
    /// </summary>
    internal static uint esg(std.ee* self) {
        var first = (((int*)self)[3]);
        int capacity;
        if (first == 0) {
            capacity = 0;
        } else {
            capacity = ((((int*)self)[5]) - first) / 28;
        }
        return (uint)(capacity);
    }
    
    /// <summary>
    /// Begin iterator for the 28-byte buffer; the two overloads differ only in the result type.
    /// </summary>
    internal static std.ne* esh(std.ee* self, std.ne* result) {
        var first = ((std.bn*)((void*)(((int*)self)[3])));
        ((int*)result)[0] = 0;
        if (!((uint)first <= (uint)(((int*)self)[4]))) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        ((int*)result)[1] = (int)((uint)first);
        return result;
    }
    
    internal static std.nf* esh(std.ee* self, std.nf* result) {
        var first = ((std.bn*)((void*)(((int*)self)[3])));
        ((int*)result)[0] = 0;
        if (!((uint)first <= (uint)(((int*)self)[4]))) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        ((int*)result)[1] = (int)((uint)first);
        return result;
    }
    
    /// <summary>
    /// End iterator, taken from word 4, for the 28-byte buffer.
    /// </summary>
    internal static std.ne* esi(std.ee* self, std.ne* result) {
        var last = ((std.bn*)((void*)(((int*)self)[4])));
        ((int*)result)[0] = 0;
        if (!((uint)(((int*)self)[3]) <= (uint)last)) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        ((int*)result)[1] = (int)((uint)last);
        return result;
    }
    
    internal static std.nf* esi(std.ee* self, std.nf* result) {
        var last = ((std.bn*)((void*)(((int*)self)[4])));
        ((int*)result)[0] = 0;
        if (!((uint)(((int*)self)[3]) <= (uint)last)) {
            _invalid_parameter_noinfo();
        }
        ((int*)result)[0] = (((int*)self)[0]);
        ((int*)result)[1] = (int)((uint)last);
        return result;
    }
    
    /// <summary>
    /// Used count in 28-byte elements.
    /// </summary>
    internal static uint esj(std.ee* self) {
        return (uint)(((((int*)self)[4]) - (((int*)self)[3])) / 28);
    }
    
    /// <summary>
    /// Fixed maximum element count, the same limit that esm enforces: 153391689 × 28 = 4294967292,
    /// the largest size that fits in 32 bits.
    /// </summary>
    internal static uint esk(std.ee* self) {
        return 153391689;
    }
    
    /// <summary>
    /// Works like eqi, but for 28-byte elements; oversize requests go to esq, and esv allocates
    /// through the allocator at word 2.
    /// </summary>
    internal static bool esm(std.ee* self, uint _Capacity) {
        ((int*)self)[3] = 0;
        ((int*)self)[4] = 0;
        ((int*)self)[5] = 0;
        if (_Capacity == 0) {
            return 0 != 0;
        }
        if (153391689 < _Capacity) {
            esq();
        }
        var buffer = esv(((std.fj*)((void*)(((int*)self) + 2))), _Capacity);
        (((int*)self)[3]) = (int)((uint)buffer);
        (((int*)self)[4]) = (int)((uint)buffer);
        (((int*)self)[5]) = (int)_Capacity * 28 + (int)buffer;
        return 1 != 0;
    }
    
    /// <summary>
    /// Runs fgy over each 28-byte element in [_First, _Last) without freeing any storage; an empty
    /// range does nothing.
    /// </summary>
    internal static void esn(std.ee* self, std.bn* _First, std.bn* _Last) {
        var current = _First;
        if (_First != _Last) {
            do {
                fgy(current);
                current = (std.bn*)((byte*)current + 28);
            } while (current != _Last);
        }
    }
    
    /// <summary>
    /// Full teardown of the 28-byte buffer: fgy runs on every used element, then the block is freed
    /// and first, last and end are nulled.
    /// </summary>
    internal static void eso(std.ee* self) {
        var first = (((int*)self)[3]);
        if (first != 0) {
            var last = (std.bn*)(((int*)self)[4]);
            var current = ((std.bn*)((void*)first));
            if (current != last) {
                do {
                    fgy(current);
                    current = (std.bn*)((byte*)current + 28);
                } while (current != last);
            }
            delete((void*)(((int*)self)[3]));
        }
        (((int*)self)[3]) = 0;
        (((int*)self)[4]) = 0;
        (((int*)self)[5]) = 0;
    }
}
