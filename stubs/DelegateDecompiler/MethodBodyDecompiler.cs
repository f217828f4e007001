// Stand-in for the DelegateDecompiler package (not served here): turns the IL body of a method or
// property getter into a lambda expression. It follows the IL as a stack machine and covers
// straight-line code and forward branches (if/else, ?:, &&, ||, switch-free returns); a body with
// a loop, exception handling or an instruction it does not know throws NotSupportedException.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;

namespace DelegateDecompiler
{
    public static class MethodBodyDecompiler
    {
        private static readonly ConcurrentDictionary<MethodInfo, LambdaExpression> Cache = new ConcurrentDictionary<MethodInfo, LambdaExpression>();
        private static readonly OpCode[] OneByte = new OpCode[0x100];
        private static readonly OpCode[] TwoByte = new OpCode[0x100];

        static MethodBodyDecompiler()
        {
            foreach (var field in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var code = (OpCode)field.GetValue(null);
                var value = (ushort)code.Value;
                if (value < 0x100) OneByte[value] = code;
                else if ((value & 0xff00) == 0xfe00) TwoByte[value & 0xff] = code;
            }
        }

        /// <summary>
        /// Returns the body as a lambda; an instance method gets its instance as the first parameter.
        /// </summary>
        public static LambdaExpression Decompile(MethodInfo method)
        {
            return Cache.GetOrAdd(method, m => new Decompiler(m).Run());
        }

        private sealed class Instruction
        {
            public int Offset;
            public int Next;
            public OpCode Code;
            public object Operand;
        }

        private sealed class Decompiler
        {
            private readonly MethodInfo method;
            private readonly ParameterExpression[] parameters;
            private readonly Type[] localTypes;
            private readonly Dictionary<int, Instruction> code = new Dictionary<int, Instruction>();
            private int steps;

            public Decompiler(MethodInfo method)
            {
                this.method = method;
                var body = method.GetMethodBody() ?? throw new NotSupportedException("Method " + method.Name + " has no body");
                if (body.ExceptionHandlingClauses.Count > 0) throw new NotSupportedException("Method " + method.Name + " handles exceptions");
                var list = new List<ParameterExpression>();
                if (!method.IsStatic) list.Add(Expression.Parameter(method.DeclaringType, "this"));
                list.AddRange(method.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)));
                parameters = list.ToArray();
                localTypes = body.LocalVariables.OrderBy(l => l.LocalIndex).Select(l => l.LocalType).ToArray();
                Read(body.GetILAsByteArray());
            }

            public LambdaExpression Run()
            {
                if (method.ReturnType == typeof(void)) throw new NotSupportedException("Method " + method.Name + " returns no value");
                var body = Execute(0, new Stack<Expression>(), parameters.Cast<Expression>().ToArray(), new Expression[localTypes.Length]);
                return Expression.Lambda(body, parameters);
            }

            private void Read(byte[] il)
            {
                var module = method.Module;
                var typeArgs = method.DeclaringType.IsGenericType ? method.DeclaringType.GetGenericArguments() : null;
                var methodArgs = method.IsGenericMethod ? method.GetGenericArguments() : null;
                int pos = 0;
                while (pos < il.Length)
                {
                    var ins = new Instruction { Offset = pos };
                    byte b = il[pos++];
                    ins.Code = b == 0xfe ? TwoByte[il[pos++]] : OneByte[b];
                    switch (ins.Code.OperandType)
                    {
                        case OperandType.InlineNone: break;
                        case OperandType.ShortInlineBrTarget: ins.Operand = (sbyte)il[pos] + pos + 1; pos += 1; break;
                        case OperandType.ShortInlineI: ins.Operand = ins.Code == OpCodes.Ldc_I4_S ? (int)(sbyte)il[pos] : il[pos]; pos += 1; break;
                        case OperandType.ShortInlineVar: ins.Operand = (int)il[pos]; pos += 1; break;
                        case OperandType.InlineVar: ins.Operand = (int)BitConverter.ToUInt16(il, pos); pos += 2; break;
                        case OperandType.InlineBrTarget: ins.Operand = BitConverter.ToInt32(il, pos) + pos + 4; pos += 4; break;
                        case OperandType.InlineI: ins.Operand = BitConverter.ToInt32(il, pos); pos += 4; break;
                        case OperandType.ShortInlineR: ins.Operand = BitConverter.ToSingle(il, pos); pos += 4; break;
                        case OperandType.InlineI8: ins.Operand = BitConverter.ToInt64(il, pos); pos += 8; break;
                        case OperandType.InlineR: ins.Operand = BitConverter.ToDouble(il, pos); pos += 8; break;
                        case OperandType.InlineString: ins.Operand = module.ResolveString(BitConverter.ToInt32(il, pos)); pos += 4; break;
                        case OperandType.InlineMethod: ins.Operand = module.ResolveMethod(BitConverter.ToInt32(il, pos), typeArgs, methodArgs); pos += 4; break;
                        case OperandType.InlineField: ins.Operand = module.ResolveField(BitConverter.ToInt32(il, pos), typeArgs, methodArgs); pos += 4; break;
                        case OperandType.InlineType: ins.Operand = module.ResolveType(BitConverter.ToInt32(il, pos), typeArgs, methodArgs); pos += 4; break;
                        case OperandType.InlineSwitch:
                            int count = BitConverter.ToInt32(il, pos);
                            int end = pos + 4 + 4 * count;
                            ins.Operand = Enumerable.Range(0, count).Select(i => end + BitConverter.ToInt32(il, pos + 4 + 4 * i)).ToArray();
                            pos = end;
                            break;
                        default: pos += 4; break;
                    }
                    ins.Next = pos;
                    code[ins.Offset] = ins;
                }
            }

            private Expression Execute(int pc, Stack<Expression> stack, Expression[] args, Expression[] locals)
            {
                while (true)
                {
                    if (++steps > 100000) throw new NotSupportedException("Method " + method.Name + " is too large to decompile");
                    var ins = code[pc];
                    var op = ins.Code;
                    pc = ins.Next;
                    string name = op.Name;

                    if (op == OpCodes.Nop || name.EndsWith(".") || op == OpCodes.Readonly) continue;
                    if (name.StartsWith("ldarg"))
                    {
                        stack.Push(args[ArgIndex(ins, "ldarg")]);
                        continue;
                    }
                    if (name.StartsWith("starg")) { args[(int)ins.Operand] = Adapt(stack.Pop(), parameters[(int)ins.Operand].Type); continue; }
                    if (name.StartsWith("ldloc"))
                    {
                        int index = ArgIndex(ins, "ldloc");
                        // An unset local reads as its default; keeping that node lets initobj find it.
                        stack.Push(locals[index] = locals[index] ?? Expression.Default(localTypes[index]));
                        continue;
                    }
                    if (name.StartsWith("stloc")) { int index = ArgIndex(ins, "stloc"); locals[index] = Adapt(stack.Pop(), localTypes[index]); continue; }
                    if (name.StartsWith("ldc.i4"))
                    {
                        stack.Push(Expression.Constant(ins.Operand != null ? Convert.ToInt32(ins.Operand) : name == "ldc.i4.m1" ? -1 : int.Parse(name.Substring(7))));
                        continue;
                    }
                    if (op == OpCodes.Ldc_I8 || op == OpCodes.Ldc_R4 || op == OpCodes.Ldc_R8 || op == OpCodes.Ldstr) { stack.Push(Expression.Constant(ins.Operand)); continue; }
                    if (op == OpCodes.Ldnull) { stack.Push(Expression.Constant(null)); continue; }
                    if (op == OpCodes.Dup) { stack.Push(stack.Peek()); continue; }
                    if (op == OpCodes.Pop) { stack.Pop(); continue; }
                    if (op == OpCodes.Ldfld || op == OpCodes.Ldflda) { var f = (FieldInfo)ins.Operand; stack.Push(Expression.Field(Adapt(stack.Pop(), f.DeclaringType), f)); continue; }
                    if (op == OpCodes.Ldsfld) { var f = (FieldInfo)ins.Operand; stack.Push(f.IsLiteral ? (Expression)Expression.Constant(f.GetValue(null), f.FieldType) : Expression.Field(null, f)); continue; }
                    if (op == OpCodes.Initobj)
                    {
                        var target = stack.Pop();
                        int index = Array.IndexOf(locals, target);
                        if (index < 0) throw new NotSupportedException("initobj on " + target);
                        locals[index] = Expression.Default((Type)ins.Operand);
                        continue;
                    }
                    if (op == OpCodes.Call && ins.Operand is ConstructorInfo init)
                    {
                        // A value type built in place: "ldloca; args; call .ctor" sets the local.
                        var values = PopArguments(init.GetParameters(), stack);
                        var target = stack.Pop();
                        int index = Array.IndexOf(locals, target);
                        if (index < 0) throw new NotSupportedException("Constructor call on " + target);
                        locals[index] = Expression.New(init, values);
                        continue;
                    }
                    if (op == OpCodes.Call || op == OpCodes.Callvirt) { stack.Push(Call((MethodInfo)ins.Operand, stack)); continue; }
                    if (op == OpCodes.Newobj)
                    {
                        var ctor = (ConstructorInfo)ins.Operand;
                        var ps = ctor.GetParameters();
                        var values = PopArguments(ps, stack);
                        stack.Push(Expression.New(ctor, values));
                        continue;
                    }
                    if (name.StartsWith("conv.")) { stack.Push(Expression.Convert(Numeric(stack.Pop()), ConvType(name))); continue; }
                    if (op == OpCodes.Box || op == OpCodes.Unbox_Any || op == OpCodes.Castclass)
                    {
                        var value = stack.Pop();
                        stack.Push(op == OpCodes.Box ? Expression.Convert(Adapt(value, (Type)ins.Operand), typeof(object)) : Adapt(value, (Type)ins.Operand));
                        continue;
                    }
                    if (op == OpCodes.Isinst) { stack.Push(Expression.TypeAs(stack.Pop(), (Type)ins.Operand)); continue; }
                    if (op == OpCodes.Ldlen) { stack.Push(Expression.ArrayLength(stack.Pop())); continue; }
                    if (name.StartsWith("ldelem")) { var index = stack.Pop(); stack.Push(Expression.ArrayIndex(stack.Pop(), Adapt(index, typeof(int)))); continue; }
                    if (op == OpCodes.Neg) { stack.Push(Expression.Negate(Numeric(stack.Pop()))); continue; }
                    if (op == OpCodes.Not) { stack.Push(Expression.Not(Numeric(stack.Pop()))); continue; }
                    if (Binary(name, stack)) continue;
                    if (op == OpCodes.Ret) return Adapt(stack.Pop(), method.ReturnType);
                    if (op == OpCodes.Throw) return Expression.Throw(stack.Pop(), method.ReturnType);
                    if (op == OpCodes.Br || op == OpCodes.Br_S || op == OpCodes.Leave || op == OpCodes.Leave_S) { pc = Target(ins); continue; }
                    if (op.FlowControl == FlowControl.Cond_Branch && ins.Operand is int)
                    {
                        Expression test;
                        if (name.StartsWith("brtrue") || name.StartsWith("brfalse"))
                        {
                            test = Test(stack.Pop());
                            if (name.StartsWith("brfalse")) test = Expression.Not(test);
                        }
                        else
                        {
                            var right = stack.Pop();
                            var left = stack.Pop();
                            test = Compare(name.Substring(0, 3) == "bne" ? "ne" : name.Substring(1, 2), left, right);
                        }
                        int target = Target(ins);
                        var taken = Execute(target, new Stack<Expression>(stack.Reverse()), (Expression[])args.Clone(), (Expression[])locals.Clone());
                        var notTaken = Execute(pc, new Stack<Expression>(stack.Reverse()), (Expression[])args.Clone(), (Expression[])locals.Clone());
                        return Expression.Condition(test, taken, notTaken);
                    }
                    if (op == OpCodes.Switch)
                    {
                        // Case i jumps when the value is i; any other value falls through.
                        var value = Numeric(stack.Pop());
                        var targets = (int[])ins.Operand;
                        var result = Execute(pc, new Stack<Expression>(stack.Reverse()), (Expression[])args.Clone(), (Expression[])locals.Clone());
                        for (int i = targets.Length - 1; i >= 0; i--)
                        {
                            if (targets[i] <= ins.Offset) throw new NotSupportedException("Method " + method.Name + " has a loop");
                            var branch = Execute(targets[i], new Stack<Expression>(stack.Reverse()), (Expression[])args.Clone(), (Expression[])locals.Clone());
                            result = Expression.Condition(Expression.Equal(value, Expression.Convert(Expression.Constant(i), value.Type)), branch, result);
                        }
                        return result;
                    }
                    throw new NotSupportedException("IL instruction " + name + " in " + method.Name + " is not supported");
                }
            }

            private int Target(Instruction ins)
            {
                int target = (int)ins.Operand;
                if (target <= ins.Offset) throw new NotSupportedException("Method " + method.Name + " has a loop");
                return target;
            }

            private static int ArgIndex(Instruction ins, string prefix)
            {
                if (ins.Operand != null) return (int)ins.Operand;
                return int.Parse(ins.Code.Name.Substring(prefix.Length + 1));
            }

            private Expression[] PopArguments(ParameterInfo[] ps, Stack<Expression> stack)
            {
                var values = new Expression[ps.Length];
                for (int i = ps.Length - 1; i >= 0; i--)
                    values[i] = Adapt(stack.Pop(), ps[i].ParameterType.IsByRef ? ps[i].ParameterType.GetElementType() : ps[i].ParameterType);
                return values;
            }

            private static readonly Dictionary<string, ExpressionType> Operators = new Dictionary<string, ExpressionType>
            {
                { "op_Addition", ExpressionType.Add }, { "op_Subtraction", ExpressionType.Subtract },
                { "op_Multiply", ExpressionType.Multiply }, { "op_Division", ExpressionType.Divide },
                { "op_Modulus", ExpressionType.Modulo }, { "op_Equality", ExpressionType.Equal },
                { "op_Inequality", ExpressionType.NotEqual }, { "op_GreaterThan", ExpressionType.GreaterThan },
                { "op_GreaterThanOrEqual", ExpressionType.GreaterThanOrEqual }, { "op_LessThan", ExpressionType.LessThan },
                { "op_LessThanOrEqual", ExpressionType.LessThanOrEqual },
            };

            private Expression Call(MethodInfo callee, Stack<Expression> stack)
            {
                var values = PopArguments(callee.GetParameters(), stack);
                if (callee.IsStatic)
                {
                    if (values.Length == 2 && Operators.TryGetValue(callee.Name, out var kind))
                        return Expression.MakeBinary(kind, values[0], values[1], false, callee);
                    if (callee.Name == "op_Implicit" || callee.Name == "op_Explicit")
                        return Expression.Convert(values[0], callee.ReturnType, callee);
                    return Expression.Call(callee, values);
                }
                var instance = Adapt(stack.Pop(), callee.DeclaringType);
                if (callee.IsSpecialName && callee.Name.StartsWith("get_") && values.Length == 0)
                {
                    var property = callee.DeclaringType.GetProperty(callee.Name.Substring(4), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    if (property != null) return Expression.Property(instance, property);
                }
                return Expression.Call(instance, callee, values);
            }

            private bool Binary(string name, Stack<Expression> stack)
            {
                string op = name.Split('.')[0];
                ExpressionType kind;
                switch (op)
                {
                    case "add": kind = ExpressionType.Add; break;
                    case "sub": kind = ExpressionType.Subtract; break;
                    case "mul": kind = ExpressionType.Multiply; break;
                    case "div": kind = ExpressionType.Divide; break;
                    case "rem": kind = ExpressionType.Modulo; break;
                    case "and": kind = ExpressionType.And; break;
                    case "or": kind = ExpressionType.Or; break;
                    case "xor": kind = ExpressionType.ExclusiveOr; break;
                    case "shl": kind = ExpressionType.LeftShift; break;
                    case "shr": kind = ExpressionType.RightShift; break;
                    case "ceq": case "cgt": case "clt":
                        var r = stack.Pop();
                        stack.Push(Compare(op.Substring(1), stack.Pop(), r));
                        return true;
                    default: return false;
                }
                var right = stack.Pop();
                var left = stack.Pop();
                if (left.Type == typeof(bool) && right.Type == typeof(bool) && (kind == ExpressionType.And || kind == ExpressionType.Or || kind == ExpressionType.ExclusiveOr))
                {
                    stack.Push(Expression.MakeBinary(kind, left, right));
                    return true;
                }
                Balance(ref left, ref right);
                stack.Push(Expression.MakeBinary(kind, left, right));
                return true;
            }

            private static Expression Compare(string op, Expression left, Expression right)
            {
                bool isNullLeft = IsNull(left), isNullRight = IsNull(right);
                if (!left.Type.IsValueType || !right.Type.IsValueType || isNullLeft || isNullRight)
                {
                    if (isNullRight) right = Expression.Constant(null, left.Type);
                    else if (isNullLeft) left = Expression.Constant(null, right.Type);
                    // cgt.un against null is the compiler's "is not null" test.
                    return op == "eq" ? Expression.Equal(left, right) : Expression.NotEqual(left, right);
                }
                if (left.Type == typeof(bool) && right.Type == typeof(bool) && (op == "eq" || op == "ne"))
                    return op == "eq" ? Expression.Equal(left, right) : Expression.NotEqual(left, right);
                Balance(ref left, ref right);
                switch (op)
                {
                    case "eq": return Expression.Equal(left, right);
                    case "ne": return Expression.NotEqual(left, right);
                    case "gt": return Expression.GreaterThan(left, right);
                    case "ge": return Expression.GreaterThanOrEqual(left, right);
                    case "lt": return Expression.LessThan(left, right);
                    case "le": return Expression.LessThanOrEqual(left, right);
                }
                throw new NotSupportedException("Comparison " + op);
            }

            private static bool IsNull(Expression e)
            {
                return e is ConstantExpression c && c.Value == null;
            }

            private static Expression Test(Expression e)
            {
                if (e.Type == typeof(bool)) return e;
                if (!e.Type.IsValueType || Nullable.GetUnderlyingType(e.Type) != null) return Expression.NotEqual(e, Expression.Constant(null, e.Type));
                e = Numeric(e);
                return Expression.NotEqual(e, Expression.Convert(Expression.Constant(0), e.Type));
            }

            /// <summary>The IL stack widens small integers, chars, bools and enums to int.</summary>
            private static Expression Numeric(Expression e)
            {
                var type = e.Type.IsEnum ? Enum.GetUnderlyingType(e.Type) : e.Type;
                if (e.Type == typeof(bool)) return Expression.Condition(e, Expression.Constant(1), Expression.Constant(0));
                if (type == typeof(byte) || type == typeof(sbyte) || type == typeof(short) || type == typeof(ushort) || type == typeof(char) || e.Type.IsEnum)
                    return Expression.Convert(e, type == typeof(uint) || type == typeof(long) || type == typeof(ulong) ? type : typeof(int));
                return e;
            }

            private static readonly Type[] Widening = { typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double) };

            private static void Balance(ref Expression left, ref Expression right)
            {
                left = Numeric(left);
                right = Numeric(right);
                if (left.Type == right.Type) return;
                if (Array.IndexOf(Widening, left.Type) < Array.IndexOf(Widening, right.Type)) left = Expression.Convert(left, right.Type);
                else right = Expression.Convert(right, left.Type);
            }

            private static Type ConvType(string name)
            {
                switch (name.Replace(".ovf", "").Replace(".un", ""))
                {
                    case "conv.i1": return typeof(sbyte);
                    case "conv.u1": return typeof(byte);
                    case "conv.i2": return typeof(short);
                    case "conv.u2": return typeof(ushort);
                    case "conv.i4": case "conv.i": return typeof(int);
                    case "conv.u4": case "conv.u": return typeof(uint);
                    case "conv.i8": return typeof(long);
                    case "conv.u8": return typeof(ulong);
                    case "conv.r4": return typeof(float);
                    default: return typeof(double);
                }
            }

            /// <summary>IL integer constants carry no sign: a ulong above long.MaxValue is loaded as a negative long.</summary>
            private static object ConvertConstant(object value, Type type)
            {
                var target = type.IsEnum ? Enum.GetUnderlyingType(type) : type;
                object converted;
                if (target == typeof(bool)) converted = Convert.ToInt64(value) != 0;
                else if (target == typeof(float) || target == typeof(double)) converted = Convert.ChangeType(value, target);
                else
                {
                    long bits = value is ulong u ? unchecked((long)u) : Convert.ToInt64(value);
                    converted = target == typeof(ulong) ? unchecked((ulong)bits)
                        : target == typeof(uint) ? unchecked((uint)bits)
                        : target == typeof(ushort) ? unchecked((ushort)bits)
                        : target == typeof(byte) ? unchecked((byte)bits)
                        : target == typeof(sbyte) ? unchecked((sbyte)bits)
                        : target == typeof(short) ? unchecked((short)bits)
                        : target == typeof(char) ? unchecked((char)bits)
                        : target == typeof(int) ? unchecked((int)bits)
                        : (object)bits;
                }
                return type.IsEnum ? Enum.ToObject(type, converted) : converted;
            }

            /// <summary>Gives a stack value the type its destination declares.</summary>
            private static Expression Adapt(Expression e, Type type)
            {
                if (e.Type == type || (!type.IsValueType && type != typeof(object) && type.IsAssignableFrom(e.Type))) return e;
                if (IsNull(e)) return Expression.Constant(null, type);
                if (type == typeof(bool))
                {
                    if (e is ConstantExpression c) return Expression.Constant(Convert.ToInt64(c.Value) != 0);
                    return Test(e);
                }
                if (e.Type == typeof(bool) && type != typeof(object)) e = Numeric(e);
                if (e is ConstantExpression k && k.Value != null && (type.IsPrimitive || type.IsEnum) && k.Value is IConvertible)
                    return Expression.Constant(ConvertConstant(k.Value, type), type);
                if (e.Type.IsEnum && type.IsPrimitive) e = Expression.Convert(e, Enum.GetUnderlyingType(e.Type));
                return e.Type == type ? e : Expression.Convert(e, type);
            }
        }
    }
}
