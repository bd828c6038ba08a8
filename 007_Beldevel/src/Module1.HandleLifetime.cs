internal unsafe partial class Module1
{
    /// <summary>
    /// Runs anef on self first, then reads two flag bits. Bit value 1 decides whether any further
    /// call happens. When it is set, bit value 4 chooses between auvc(self) and aurf(self, 2856).
    /// Every path returns the same self pointer, so the result never shows which branch ran.
    /// Traces: flags 0 or 4 run anef only; flags 1 or 3 run anef then auvc; flags 5 runs anef then
    /// aurf.
    /// </summary>
    internal static void* Destroy(NativeHandle01* self, uint flags)
    {
        // This call has to stay ahead of the flag checks because each branch returns early. Placed
        // after the if, it would run only when bit 1 is clear.
        anef(self);
        // Only the lowest bit is tested here, so other bits such as 2 or 8 do not change the
        // outcome. Flags 2 behaves exactly like flags 0.
        if ((flags & 1u) != 0u)
        {
            // Bit 4 is read only inside the bit-1 branch. On its own, flags 4 reaches neither auvc
            // nor aurf.
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            // Each Destroy overload in this class passes its own constant to aurf. When a body is
            // copied for another handle type, this argument has to be changed along with the
            // teardown call.
            aurf(self, 2856ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Reinterprets other as NativeHandle02* with no type check, so the caller must pass a pointer
    /// that really refers to a NativeHandle02. The sign and size of the result are whatever auzy
    /// returns.
    /// </summary>
    internal static int Compare(NativeHandle02* self, Handle* other)
    {
        return auzy(self, (NativeHandle02*)other);
    }
    /// <summary>
    /// Turns auzy's result into a 1/0 flag: 0 maps to 1, and any nonzero value, negative or
    /// positive, maps to 0. For example, auzy returning -3 gives 0, and returning 0 gives 1.
    /// </summary>
    internal static int AreEqual(NativeHandle02* self, NativeHandle02* other)
    {
        return auzy(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs the same auva step that Destroy runs first, but skips the flag handling entirely.
    /// Neither auvc nor aurf can be reached from Release.
    /// </summary>
    internal static void Release(NativeHandle02* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// Shares its first step with Release (auva on the Handle view of self), then follows the same
    /// flag scheme as the other overloads, with 64 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle02* self, uint flags)
    {
        // The cast to Handle* lets one auva routine serve several handle types in this class; each
        // of them reaches it through the same cast.
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                // Reached for flags whose bit 1 is set and bit 4 is clear, for example 1 or 3. The
                // pointer returned afterwards is still the original self value.
                auvc(self);
                return self;
            }
            // Reached only when both bits 1 and 4 are set, for example flags 5 or 7.
            aurf(self, 64ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avul after an unchecked cast of other to NativeHandle03*. Passing a handle of
    /// another type makes avul read it as a NativeHandle03.
    /// </summary>
    internal static int Compare(NativeHandle03* self, Handle* other)
    {
        return avul(self, (NativeHandle03*)other);
    }
    /// <summary>
    /// Gives 1 only when avul reports 0. Any ordering result, whether before or after, gives 0.
    /// </summary>
    internal static int AreEqual(NativeHandle03* self, NativeHandle03* other)
    {
        return avul(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Release is the auva step alone. Destroy below repeats that step before its flag handling.
    /// </summary>
    internal static void Release(NativeHandle03* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// Traces for this overload: flags 1 runs auva then auvc; flags 5 runs auva then aurf(self,
    /// 72); flags 0 runs auva only.
    /// </summary>
    internal static void* Destroy(NativeHandle03* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 72ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Casts other to NativeHandle04* without checking and returns avci's result unchanged.
    /// </summary>
    internal static int Compare(NativeHandle04* self, Handle* other)
    {
        return avci(self, (NativeHandle04*)other);
    }
    /// <summary>
    /// Collapses avci's result to 1 when it is exactly 0 and to 0 otherwise.
    /// </summary>
    internal static int AreEqual(NativeHandle04* self, NativeHandle04* other)
    {
        return avci(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Starts with anfm, a type-specific teardown, instead of the shared auva. The flag handling
    /// after it matches the other overloads, with 6264 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle04* self, uint flags)
    {
        // anfm runs whatever the flags are, including 0. It sits first because the branches below
        // return early.
        anfm(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 6264ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avsh after an unchecked cast of other. The comparison routine differs for each
    /// handle type.
    /// </summary>
    internal static int Compare(NativeHandle05* self, Handle* other)
    {
        return avsh(self, (NativeHandle05*)other);
    }
    /// <summary>
    /// A 1 result requires avsh to return exactly 0.
    /// </summary>
    internal static int AreEqual(NativeHandle05* self, NativeHandle05* other)
    {
        return avsh(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Same shared auva step as the other auva-based Release methods, applied through the Handle
    /// view of self.
    /// </summary>
    internal static void Release(NativeHandle05* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva followed by the flag scheme, with 16 as the aurf argument. For example, flags 5 runs
    /// auva and then aurf(self, 16).
    /// </summary>
    internal static void* Destroy(NativeHandle05* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 16ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Casts other to NativeHandle06* and returns avfj's result unchanged.
    /// </summary>
    internal static int Compare(NativeHandle06* self, Handle* other)
    {
        return avfj(self, (NativeHandle06*)other);
    }
    /// <summary>
    /// Maps avfj's zero result to 1 and every other result to 0.
    /// </summary>
    internal static int AreEqual(NativeHandle06* self, NativeHandle06* other)
    {
        return avfj(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs only the auva step and does nothing with flags.
    /// </summary>
    internal static void Release(NativeHandle06* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva, then auvc for flags with bit 1 set and bit 4 clear, or aurf(self, 40) when both bits
    /// are set.
    /// </summary>
    internal static void* Destroy(NativeHandle06* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 40ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avew with other reinterpreted as NativeHandle07*.
    /// </summary>
    internal static int Compare(NativeHandle07* self, Handle* other)
    {
        return avew(self, (NativeHandle07*)other);
    }
    /// <summary>
    /// A nonzero avew result of either sign yields 0.
    /// </summary>
    internal static int AreEqual(NativeHandle07* self, NativeHandle07* other)
    {
        return avew(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Uses angt for its unconditional first step rather than auva. The rest matches the shared
    /// pattern, with 64 passed to aurf.
    /// </summary>
    internal static void* Destroy(NativeHandle07* self, uint flags)
    {
        // angt runs before any flag is read, so it also runs when flags is 0 or 4.
        angt(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 64ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Passes other to avlx as a NativeHandle08* without checking its real type.
    /// </summary>
    internal static int Compare(NativeHandle08* self, Handle* other)
    {
        return avlx(self, (NativeHandle08*)other);
    }
    internal static int AreEqual(NativeHandle08* self, NativeHandle08* other)
    {
        return avlx(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Only the auva step runs; no flag handling follows.
    /// </summary>
    internal static void Release(NativeHandle08* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// Same sequence as the NativeHandle09 and NativeHandle13 overloads: auva, then the flag scheme
    /// with 24 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle08* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 24ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Compares through avqu after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle09* self, Handle* other)
    {
        return avqu(self, (NativeHandle09*)other);
    }
    /// <summary>
    /// Returns 1 only for a zero avqu result.
    /// </summary>
    internal static int AreEqual(NativeHandle09* self, NativeHandle09* other)
    {
        return avqu(self, other) == 0 ? 1 : 0;
    }
    internal static void Release(NativeHandle09* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva runs for every flags value. Only flags with bit 1 set go on to auvc or to aurf(self,
    /// 24).
    /// </summary>
    internal static void* Destroy(NativeHandle09* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 24ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Casts other to NativeHandle10* and forwards it to avty.
    /// </summary>
    internal static int Compare(NativeHandle10* self, Handle* other)
    {
        return avty(self, (NativeHandle10*)other);
    }
    /// <summary>
    /// Maps avty's zero result to 1 and any other result to 0.
    /// </summary>
    internal static int AreEqual(NativeHandle10* self, NativeHandle10* other)
    {
        return avty(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avov after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle11* self, Handle* other)
    {
        return avov(self, (NativeHandle11*)other);
    }
    /// <summary>
    /// A result of 1 means avov returned exactly 0.
    /// </summary>
    internal static int AreEqual(NativeHandle11* self, NativeHandle11* other)
    {
        return avov(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Uses the anil teardown first, then the shared flag scheme with 128 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle11* self, uint flags)
    {
        anil(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 128ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to avpj with other cast to NativeHandle12*.
    /// </summary>
    internal static int Compare(NativeHandle12* self, Handle* other)
    {
        return avpj(self, (NativeHandle12*)other);
    }
    internal static int AreEqual(NativeHandle12* self, NativeHandle12* other)
    {
        return avpj(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs auva on the Handle view of self and ignores flags.
    /// </summary>
    internal static void Release(NativeHandle12* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva, then the flag scheme with 120. For example, flags 3 has bit 1 set and bit 4 clear, so
    /// it runs auva then auvc.
    /// </summary>
    internal static void* Destroy(NativeHandle12* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 120ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avhe with an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle13* self, Handle* other)
    {
        return avhe(self, (NativeHandle13*)other);
    }
    internal static int AreEqual(NativeHandle13* self, NativeHandle13* other)
    {
        return avhe(self, other) == 0 ? 1 : 0;
    }
    internal static void Release(NativeHandle13* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// Same shape as the other auva-based Destroy methods, with 24 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle13* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 24ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to avqf with other reinterpreted as NativeHandle14*.
    /// </summary>
    internal static int Compare(NativeHandle14* self, Handle* other)
    {
        return avqf(self, (NativeHandle14*)other);
    }
    internal static int AreEqual(NativeHandle14* self, NativeHandle14* other)
    {
        return avqf(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Uses anjs as its type-specific first step. Bit 1 then decides whether auvc or aurf(self,
    /// 472) follows, with bit 4 choosing between them.
    /// </summary>
    internal static void* Destroy(NativeHandle14* self, uint flags)
    {
        anjs(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 472ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avtf after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle15* self, Handle* other)
    {
        return avtf(self, (NativeHandle15*)other);
    }
    internal static int AreEqual(NativeHandle15* self, NativeHandle15* other)
    {
        return avtf(self, other) == 0 ? 1 : 0;
    }
    internal static void Release(NativeHandle15* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva, then the flag scheme with 16, the same argument as the NativeHandle05 overload.
    /// </summary>
    internal static void* Destroy(NativeHandle15* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 16ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to avqn with other cast to NativeHandle16*.
    /// </summary>
    internal static int Compare(NativeHandle16* self, Handle* other)
    {
        return avqn(self, (NativeHandle16*)other);
    }
    internal static int AreEqual(NativeHandle16* self, NativeHandle16* other)
    {
        return avqn(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avqh with an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle17* self, Handle* other)
    {
        return avqh(self, (NativeHandle17*)other);
    }
    internal static int AreEqual(NativeHandle17* self, NativeHandle17* other)
    {
        return avqh(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs ankz unconditionally, then auvc or aurf(self, 280) depending on bits 1 and 4.
    /// </summary>
    internal static void* Destroy(NativeHandle17* self, uint flags)
    {
        ankz(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 280ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to avtb with other reinterpreted as NativeHandle18*.
    /// </summary>
    internal static int Compare(NativeHandle18* self, Handle* other)
    {
        return avtb(self, (NativeHandle18*)other);
    }
    internal static int AreEqual(NativeHandle18* self, NativeHandle18* other)
    {
        return avtb(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Uses the anlk teardown first. For example, flags 5 runs anlk and then aurf(self, 272).
    /// </summary>
    internal static void* Destroy(NativeHandle18* self, uint flags)
    {
        anlk(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 272ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avoc after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle19* self, Handle* other)
    {
        return avoc(self, (NativeHandle19*)other);
    }
    internal static int AreEqual(NativeHandle19* self, NativeHandle19* other)
    {
        return avoc(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to avgw with other cast to NativeHandle20*.
    /// </summary>
    internal static int Compare(NativeHandle20* self, Handle* other)
    {
        return avgw(self, (NativeHandle20*)other);
    }
    internal static int AreEqual(NativeHandle20* self, NativeHandle20* other)
    {
        return avgw(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs anmg first, then the shared flag scheme with 296 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle20* self, uint flags)
    {
        anmg(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 296ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avgc after an unchecked cast of other. The matching Destroy for this type
    /// appears further down.
    /// </summary>
    internal static int Compare(NativeHandle21* self, Handle* other)
    {
        return avgc(self, (NativeHandle21*)other);
    }
    internal static int AreEqual(NativeHandle21* self, NativeHandle21* other)
    {
        return avgc(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Reinterprets self as a NativeRecordU* and hands it to asji, instead of using the auva step
    /// used by many other types here.
    /// </summary>
    internal static void Release(NativeHandle22* self)
    {
        asji((NativeRecordU*)self);
    }
    /// <summary>
    /// Copies through auuc, with both pointers reinterpreted as Cursor*, so both must have the
    /// layout auuc expects. Returning self lets calls be chained.
    /// </summary>
    internal static NativeHandle22* CopyFrom(NativeHandle22* self, NativeHandle22* other)
    {
        auuc((Cursor*)self, (Cursor*)other);
        return self;
    }
    /// <summary>
    /// Has the same body as CopyFrom above, so the two behave identically as written.
    /// </summary>
    internal static NativeHandle22* CopyFromAlt(NativeHandle22* self, NativeHandle22* other)
    {
        auuc((Cursor*)self, (Cursor*)other);
        return self;
    }
    /// <summary>
    /// asji, the same step as Release, runs first. The flag scheme follows with 72 as the aurf
    /// argument.
    /// </summary>
    internal static void* Destroy(NativeHandle22* self, uint flags)
    {
        asji((NativeRecordU*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 72ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Reinterprets self as a NativeRecordT* and passes it to asig.
    /// </summary>
    internal static void Release(NativeHandle23* self)
    {
        asig((NativeRecordT*)self);
    }
    /// <summary>
    /// Copies through auuc on Cursor views of both handles and returns self for chaining.
    /// </summary>
    internal static NativeHandle23* CopyFrom(NativeHandle23* self, NativeHandle23* other)
    {
        auuc((Cursor*)self, (Cursor*)other);
        return self;
    }
    /// <summary>
    /// Identical in body to CopyFrom for this type.
    /// </summary>
    internal static NativeHandle23* CopyFromAlt(NativeHandle23* self, NativeHandle23* other)
    {
        auuc((Cursor*)self, (Cursor*)other);
        return self;
    }
    /// <summary>
    /// Runs asig for every flags value, then auvc or aurf(self, 72) only when bit 1 is set.
    /// </summary>
    internal static void* Destroy(NativeHandle23* self, uint flags)
    {
        asig((NativeRecordT*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 72ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Sits after the NativeHandle22 and NativeHandle23 members, but C# picks the overload by
    /// parameter type, so its position in the class does not matter. It runs annh, then the flag
    /// scheme with 3816.
    /// </summary>
    internal static void* Destroy(NativeHandle21* self, uint flags)
    {
        annh(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 3816ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to avfc with other cast to NativeHandle24*.
    /// </summary>
    internal static int Compare(NativeHandle24* self, Handle* other)
    {
        return avfc(self, (NativeHandle24*)other);
    }
    internal static int AreEqual(NativeHandle24* self, NativeHandle24* other)
    {
        return avfc(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs anns first, then the flag scheme. 11488, the aurf argument here, is the largest
    /// constant in this class.
    /// </summary>
    internal static void* Destroy(NativeHandle24* self, uint flags)
    {
        anns(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 11488ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avoi after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle25* self, Handle* other)
    {
        return avoi(self, (NativeHandle25*)other);
    }
    internal static int AreEqual(NativeHandle25* self, NativeHandle25* other)
    {
        return avoi(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Only the shared auva step runs.
    /// </summary>
    internal static void Release(NativeHandle25* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva, then auvc or aurf(self, 32) depending on bits 1 and 4.
    /// </summary>
    internal static void* Destroy(NativeHandle25* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 32ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to avqy with other reinterpreted as NativeHandle26*.
    /// </summary>
    internal static int Compare(NativeHandle26* self, Handle* other)
    {
        return avqy(self, (NativeHandle26*)other);
    }
    internal static int AreEqual(NativeHandle26* self, NativeHandle26* other)
    {
        return avqy(self, other) == 0 ? 1 : 0;
    }
    internal static void Release(NativeHandle26* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva, then the flag scheme with 48, the same argument as the CanvasSegment overload.
    /// </summary>
    internal static void* Destroy(NativeHandle26* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 48ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avka after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle27* self, Handle* other)
    {
        return avka(self, (NativeHandle27*)other);
    }
    internal static int AreEqual(NativeHandle27* self, NativeHandle27* other)
    {
        return avka(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs anoz unconditionally, then the flag scheme with 200 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle27* self, uint flags)
    {
        anoz(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 200ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to avks with other cast to NativeHandle28*.
    /// </summary>
    internal static int Compare(NativeHandle28* self, Handle* other)
    {
        return avks(self, (NativeHandle28*)other);
    }
    internal static int AreEqual(NativeHandle28* self, NativeHandle28* other)
    {
        return avks(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avtm after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle29* self, Handle* other)
    {
        return avtm(self, (NativeHandle29*)other);
    }
    internal static int AreEqual(NativeHandle29* self, NativeHandle29* other)
    {
        return avtm(self, other) == 0 ? 1 : 0;
    }
    internal static void Release(NativeHandle29* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva, then the flag scheme with 40. For example, flags 1 runs auva then auvc.
    /// </summary>
    internal static void* Destroy(NativeHandle29* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 40ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to avgk with other reinterpreted as NativeHandle30*.
    /// </summary>
    internal static int Compare(NativeHandle30* self, Handle* other)
    {
        return avgk(self, (NativeHandle30*)other);
    }
    internal static int AreEqual(NativeHandle30* self, NativeHandle30* other)
    {
        return avgk(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs anqh first, then auvc or aurf(self, 120). NativeHandle31 reuses the same anqh step.
    /// </summary>
    internal static void* Destroy(NativeHandle30* self, uint flags)
    {
        anqh(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 120ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avqd after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle31* self, Handle* other)
    {
        return avqd(self, (NativeHandle31*)other);
    }
    internal static int AreEqual(NativeHandle31* self, NativeHandle31* other)
    {
        return avqd(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Releases a NativeHandle31 by reinterpreting it as a NativeHandle30 and calling anqh, the
    /// same step that NativeHandle30's Destroy uses. A NativeHandle31 must therefore be laid out so
    /// that anqh can read it as a NativeHandle30.
    /// </summary>
    internal static void Release(NativeHandle31* self)
    {
        anqh((NativeHandle30*)self);
    }
    /// <summary>
    /// Uses the same anqh step as NativeHandle30 but passes 128, not 120, to aurf. The constant
    /// follows the overload's own type, not the teardown routine it borrows.
    /// </summary>
    internal static void* Destroy(NativeHandle31* self, uint flags)
    {
        anqh((NativeHandle30*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 128ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to auwz with other cast to NativeHandle32*.
    /// </summary>
    internal static int Compare(NativeHandle32* self, Handle* other)
    {
        return auwz(self, (NativeHandle32*)other);
    }
    internal static int AreEqual(NativeHandle32* self, NativeHandle32* other)
    {
        return auwz(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs anrd first, then the flag scheme with 304, the same argument as the NativeHandle69
    /// overload.
    /// </summary>
    internal static void* Destroy(NativeHandle32* self, uint flags)
    {
        anrd(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 304ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avji after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle33* self, Handle* other)
    {
        return avji(self, (NativeHandle33*)other);
    }
    internal static int AreEqual(NativeHandle33* self, NativeHandle33* other)
    {
        return avji(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs anro unconditionally, then auvc or aurf(self, 376) depending on bits 1 and 4.
    /// </summary>
    internal static void* Destroy(NativeHandle33* self, uint flags)
    {
        anro(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 376ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to aval with other reinterpreted as NativeHandle34*.
    /// </summary>
    internal static int Compare(NativeHandle34* self, Handle* other)
    {
        return aval(self, (NativeHandle34*)other);
    }
    internal static int AreEqual(NativeHandle34* self, NativeHandle34* other)
    {
        return aval(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Unlike most Compare overloads, this one uses auub on Cursor views of both handles rather
    /// than a type-specific routine. It is the same Cursor view the CopyFrom methods use.
    /// </summary>
    internal static int Compare(NativeHandle35* self, Handle* other)
    {
        return auub((Cursor*)self, (Cursor*)other);
    }
    /// <summary>
    /// Also goes through auub on Cursor views, so its equality rule is the same as Compare's: a
    /// zero result gives 1.
    /// </summary>
    internal static int AreEqual(NativeHandle35* self, NativeHandle35* other)
    {
        return auub((Cursor*)self, (Cursor*)other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Reinterprets self as a NativeRecordS* and passes it to ashe.
    /// </summary>
    internal static void Release(NativeHandle35* self)
    {
        ashe((NativeRecordS*)self);
    }
    /// <summary>
    /// Copies through auuc on Cursor views and returns self. This type has only this single copy
    /// method in this class.
    /// </summary>
    internal static NativeHandle35* CopyFrom(NativeHandle35* self, NativeHandle35* other)
    {
        auuc((Cursor*)self, (Cursor*)other);
        return self;
    }
    /// <summary>
    /// Runs ashe, matching Release, then the flag scheme with 72 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle35* self, uint flags)
    {
        ashe((NativeRecordS*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 72ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avrk after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle36* self, Handle* other)
    {
        return avrk(self, (NativeHandle36*)other);
    }
    internal static int AreEqual(NativeHandle36* self, NativeHandle36* other)
    {
        return avrk(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to auza with other cast to NativeHandle37*.
    /// </summary>
    internal static int Compare(NativeHandle37* self, Handle* other)
    {
        return auza(self, (NativeHandle37*)other);
    }
    internal static int AreEqual(NativeHandle37* self, NativeHandle37* other)
    {
        return auza(self, other) == 0 ? 1 : 0;
    }
    internal static void Release(NativeHandle37* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva, then the flag scheme with 24 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle37* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 24ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// CanvasSegment follows the same Compare, AreEqual, Release and Destroy shape as the numbered
    /// handle types, comparing through avko.
    /// </summary>
    internal static int Compare(CanvasSegment* self, Handle* other)
    {
        return avko(self, (CanvasSegment*)other);
    }
    internal static int AreEqual(CanvasSegment* self, CanvasSegment* other)
    {
        return avko(self, other) == 0 ? 1 : 0;
    }
    internal static void Release(CanvasSegment* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva, then auvc or aurf(self, 48). For example, flags 4 alone runs auva and stops there.
    /// </summary>
    internal static void* Destroy(CanvasSegment* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 48ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avlj after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle39* self, Handle* other)
    {
        return avlj(self, (NativeHandle39*)other);
    }
    internal static int AreEqual(NativeHandle39* self, NativeHandle39* other)
    {
        return avlj(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs anuc first, then the flag scheme with 1160 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle39* self, uint flags)
    {
        anuc(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 1160ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to avts with other reinterpreted as NativeHandle40*.
    /// </summary>
    internal static int Compare(NativeHandle40* self, Handle* other)
    {
        return avts(self, (NativeHandle40*)other);
    }
    internal static int AreEqual(NativeHandle40* self, NativeHandle40* other)
    {
        return avts(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs anun unconditionally, then the flag scheme with 72.
    /// </summary>
    internal static void* Destroy(NativeHandle40* self, uint flags)
    {
        anun(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 72ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avll after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle41* self, Handle* other)
    {
        return avll(self, (NativeHandle41*)other);
    }
    internal static int AreEqual(NativeHandle41* self, NativeHandle41* other)
    {
        return avll(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs anuy first, then auvc or aurf(self, 344).
    /// </summary>
    internal static void* Destroy(NativeHandle41* self, uint flags)
    {
        anuy(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 344ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to aviu with other cast to NativeHandle42*.
    /// </summary>
    internal static int Compare(NativeHandle42* self, Handle* other)
    {
        return aviu(self, (NativeHandle42*)other);
    }
    internal static int AreEqual(NativeHandle42* self, NativeHandle42* other)
    {
        return aviu(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs anvj first, then the flag scheme with 1656 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle42* self, uint flags)
    {
        anvj(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 1656ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Each Compare/AreEqual pair from here on has the same shape: an unchecked cast of other and a
    /// type-specific routine, here avnq.
    /// </summary>
    internal static int Compare(NativeHandle43* self, Handle* other)
    {
        return avnq(self, (NativeHandle43*)other);
    }
    internal static int AreEqual(NativeHandle43* self, NativeHandle43* other)
    {
        return avnq(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to auxz with other reinterpreted as NativeHandle44*.
    /// </summary>
    internal static int Compare(NativeHandle44* self, Handle* other)
    {
        return auxz(self, (NativeHandle44*)other);
    }
    internal static int AreEqual(NativeHandle44* self, NativeHandle44* other)
    {
        return auxz(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to avre after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle45* self, Handle* other)
    {
        return avre(self, (NativeHandle45*)other);
    }
    internal static int AreEqual(NativeHandle45* self, NativeHandle45* other)
    {
        return avre(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avpa with other cast to NativeHandle46*.
    /// </summary>
    internal static int Compare(NativeHandle46* self, Handle* other)
    {
        return avpa(self, (NativeHandle46*)other);
    }
    internal static int AreEqual(NativeHandle46* self, NativeHandle46* other)
    {
        return avpa(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to avjs after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle47* self, Handle* other)
    {
        return avjs(self, (NativeHandle47*)other);
    }
    internal static int AreEqual(NativeHandle47* self, NativeHandle47* other)
    {
        return avjs(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avfe with other reinterpreted as NativeHandle48*.
    /// </summary>
    internal static int Compare(NativeHandle48* self, Handle* other)
    {
        return avfe(self, (NativeHandle48*)other);
    }
    internal static int AreEqual(NativeHandle48* self, NativeHandle48* other)
    {
        return avfe(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to auyi after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle49* self, Handle* other)
    {
        return auyi(self, (NativeHandle49*)other);
    }
    internal static int AreEqual(NativeHandle49* self, NativeHandle49* other)
    {
        return auyi(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avpr with other cast to NativeHandle50*.
    /// </summary>
    internal static int Compare(NativeHandle50* self, Handle* other)
    {
        return avpr(self, (NativeHandle50*)other);
    }
    internal static int AreEqual(NativeHandle50* self, NativeHandle50* other)
    {
        return avpr(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to auze after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle51* self, Handle* other)
    {
        return auze(self, (NativeHandle51*)other);
    }
    internal static int AreEqual(NativeHandle51* self, NativeHandle51* other)
    {
        return auze(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avhc with other reinterpreted as NativeHandle52*.
    /// </summary>
    internal static int Compare(NativeHandle52* self, Handle* other)
    {
        return avhc(self, (NativeHandle52*)other);
    }
    internal static int AreEqual(NativeHandle52* self, NativeHandle52* other)
    {
        return avhc(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to avcg after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle53* self, Handle* other)
    {
        return avcg(self, (NativeHandle53*)other);
    }
    internal static int AreEqual(NativeHandle53* self, NativeHandle53* other)
    {
        return avcg(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to auzs with other cast to NativeHandle54*.
    /// </summary>
    internal static int Compare(NativeHandle54* self, Handle* other)
    {
        return auzs(self, (NativeHandle54*)other);
    }
    internal static int AreEqual(NativeHandle54* self, NativeHandle54* other)
    {
        return auzs(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to avkz after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle55* self, Handle* other)
    {
        return avkz(self, (NativeHandle55*)other);
    }
    internal static int AreEqual(NativeHandle55* self, NativeHandle55* other)
    {
        return avkz(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avpv with other reinterpreted as NativeHandle56*.
    /// </summary>
    internal static int Compare(NativeHandle56* self, Handle* other)
    {
        return avpv(self, (NativeHandle56*)other);
    }
    internal static int AreEqual(NativeHandle56* self, NativeHandle56* other)
    {
        return avpv(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Only the shared auva step runs, with no flag handling.
    /// </summary>
    internal static void Release(NativeHandle56* self)
    {
        auva((Handle*)self);
    }
    /// <summary>
    /// auva, then the flag scheme with 24 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle56* self, uint flags)
    {
        auva((Handle*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 24ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to auzj after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle57* self, Handle* other)
    {
        return auzj(self, (NativeHandle57*)other);
    }
    internal static int AreEqual(NativeHandle57* self, NativeHandle57* other)
    {
        return auzj(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avsm with other cast to NativeHandle58*.
    /// </summary>
    internal static int Compare(NativeHandle58* self, Handle* other)
    {
        return avsm(self, (NativeHandle58*)other);
    }
    internal static int AreEqual(NativeHandle58* self, NativeHandle58* other)
    {
        return avsm(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to aviw after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle59* self, Handle* other)
    {
        return aviw(self, (NativeHandle59*)other);
    }
    internal static int AreEqual(NativeHandle59* self, NativeHandle59* other)
    {
        return aviw(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs aoco first, then auvc or aurf(self, 504) depending on bits 1 and 4.
    /// </summary>
    internal static void* Destroy(NativeHandle59* self, uint flags)
    {
        aoco(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 504ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to auxj with other reinterpreted as NativeHandle60*.
    /// </summary>
    internal static int Compare(NativeHandle60* self, Handle* other)
    {
        return auxj(self, (NativeHandle60*)other);
    }
    internal static int AreEqual(NativeHandle60* self, NativeHandle60* other)
    {
        return auxj(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to avdx after an unchecked cast of other. The matching Destroy appears after the
    /// NativeHandle62 members.
    /// </summary>
    internal static int Compare(NativeHandle61* self, Handle* other)
    {
        return avdx(self, (NativeHandle61*)other);
    }
    internal static int AreEqual(NativeHandle61* self, NativeHandle61* other)
    {
        return avdx(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Reinterprets self as a NativeRecordR* and passes it to asgc. This is the same shape as the
    /// NativeHandle22 and NativeHandle23 Release methods.
    /// </summary>
    internal static void Release(NativeHandle62* self)
    {
        asgc((NativeRecordR*)self);
    }
    /// <summary>
    /// Copies through auuc on Cursor views of both handles and returns self for chaining.
    /// </summary>
    internal static NativeHandle62* CopyFrom(NativeHandle62* self, NativeHandle62* other)
    {
        auuc((Cursor*)self, (Cursor*)other);
        return self;
    }
    /// <summary>
    /// Has the same body as CopyFrom for this type.
    /// </summary>
    internal static NativeHandle62* CopyFromAlt(NativeHandle62* self, NativeHandle62* other)
    {
        auuc((Cursor*)self, (Cursor*)other);
        return self;
    }
    /// <summary>
    /// Runs asgc, matching Release, then the flag scheme with 72.
    /// </summary>
    internal static void* Destroy(NativeHandle62* self, uint flags)
    {
        asgc((NativeRecordR*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 72ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// The overload is chosen by parameter type, so its placement after NativeHandle62 does not
    /// matter. It runs aods, then the flag scheme with 496.
    /// </summary>
    internal static void* Destroy(NativeHandle61* self, uint flags)
    {
        aods(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 496ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Delegates to avlt with other cast to NativeHandle63*.
    /// </summary>
    internal static int Compare(NativeHandle63* self, Handle* other)
    {
        return avlt(self, (NativeHandle63*)other);
    }
    internal static int AreEqual(NativeHandle63* self, NativeHandle63* other)
    {
        return avlt(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to avdn after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle64* self, Handle* other)
    {
        return avdn(self, (NativeHandle64*)other);
    }
    internal static int AreEqual(NativeHandle64* self, NativeHandle64* other)
    {
        return avdn(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avje with other reinterpreted as NativeHandle65*.
    /// </summary>
    internal static int Compare(NativeHandle65* self, Handle* other)
    {
        return avje(self, (NativeHandle65*)other);
    }
    internal static int AreEqual(NativeHandle65* self, NativeHandle65* other)
    {
        return avje(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to auzu after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle66* self, Handle* other)
    {
        return auzu(self, (NativeHandle66*)other);
    }
    internal static int AreEqual(NativeHandle66* self, NativeHandle66* other)
    {
        return auzu(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avdb with other cast to NativeHandle67*.
    /// </summary>
    internal static int Compare(NativeHandle67* self, Handle* other)
    {
        return avdb(self, (NativeHandle67*)other);
    }
    internal static int AreEqual(NativeHandle67* self, NativeHandle67* other)
    {
        return avdb(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to avjk after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle68* self, Handle* other)
    {
        return avjk(self, (NativeHandle68*)other);
    }
    internal static int AreEqual(NativeHandle68* self, NativeHandle68* other)
    {
        return avjk(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avdf with other reinterpreted as NativeHandle69*.
    /// </summary>
    internal static int Compare(NativeHandle69* self, Handle* other)
    {
        return avdf(self, (NativeHandle69*)other);
    }
    internal static int AreEqual(NativeHandle69* self, NativeHandle69* other)
    {
        return avdf(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs aogs first, then the flag scheme with 304 as the aurf argument.
    /// </summary>
    internal static void* Destroy(NativeHandle69* self, uint flags)
    {
        aogs(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 304ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to avey after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle70* self, Handle* other)
    {
        return avey(self, (NativeHandle70*)other);
    }
    internal static int AreEqual(NativeHandle70* self, NativeHandle70* other)
    {
        return avey(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avlr with other cast to NativeHandle71*.
    /// </summary>
    internal static int Compare(NativeHandle71* self, Handle* other)
    {
        return avlr(self, (NativeHandle71*)other);
    }
    internal static int AreEqual(NativeHandle71* self, NativeHandle71* other)
    {
        return avlr(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to avar after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle72* self, Handle* other)
    {
        return avar(self, (NativeHandle72*)other);
    }
    internal static int AreEqual(NativeHandle72* self, NativeHandle72* other)
    {
        return avar(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avqj with other reinterpreted as NativeHandle73*.
    /// </summary>
    internal static int Compare(NativeHandle73* self, Handle* other)
    {
        return avqj(self, (NativeHandle73*)other);
    }
    internal static int AreEqual(NativeHandle73* self, NativeHandle73* other)
    {
        return avqj(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs aoik unconditionally, then auvc or aurf(self, 2944) depending on bits 1 and 4.
    /// </summary>
    internal static void* Destroy(NativeHandle73* self, uint flags)
    {
        aoik(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 2944ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Forwards to aved after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle74* self, Handle* other)
    {
        return aved(self, (NativeHandle74*)other);
    }
    internal static int AreEqual(NativeHandle74* self, NativeHandle74* other)
    {
        return aved(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Delegates to avin with other cast to NativeHandle75*.
    /// </summary>
    internal static int Compare(NativeHandle75* self, Handle* other)
    {
        return avin(self, (NativeHandle75*)other);
    }
    internal static int AreEqual(NativeHandle75* self, NativeHandle75* other)
    {
        return avin(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Forwards to auyb after an unchecked cast of other.
    /// </summary>
    internal static int Compare(NativeHandle76* self, Handle* other)
    {
        return auyb(self, (NativeHandle76*)other);
    }
    internal static int AreEqual(NativeHandle76* self, NativeHandle76* other)
    {
        return auyb(self, other) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Runs aojr first, then the flag scheme with 688. For example, flags 5 runs aojr then
    /// aurf(self, 688).
    /// </summary>
    internal static void* Destroy(NativeHandle76* self, uint flags)
    {
        aojr(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                auvc(self);
                return self;
            }
            aurf(self, 688ul);
            return self;
        }
        return self;
    }
    /// <summary>
    /// Casts other to NativeHandle77* without checking and returns avnx's result unchanged, like
    /// every other Compare in this class.
    /// </summary>
    internal static int Compare(NativeHandle77* self, Handle* other)
    {
        return avnx(self, (NativeHandle77*)other);
    }
}
