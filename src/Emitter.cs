/*
 * Layer and Emitter are plain data holders with public fields and constructors only; neither type
 * refers to the other. A Layer's constructor takes its kind, title, category and enabled flag and
 * blanks its text fields, leaving its other fields at their defaults. Emitter's many constructor
 * overloads all fill the same fields, and any argument an overload lacks falls back to a fixed
 * default: Speed 20, Phase0, and an empty Tag and Caption. Kind and Active are assigned only by
 * overloads that take them as their last two parameters.
 */
using System.Collections;

    //----------------------------------------------------------------------------------------
    class Layer
    //----------------------------------------------------------------------------------------
    {
        /// <summary>
        /// No constructor sets Mode, so a new Layer starts at Off, the first member with implicit
        /// value 0.
        /// </summary>
        public enum LayerMode { Off, On }

        /// <summary>
        /// State is likewise never set by the constructor, so every new Layer starts as Idle.
        /// </summary>
        public enum LayerState { Idle, Active, Done }
        public string Title;
        public LayerMode Mode;
        public LayerState State;
        public string Category;
        public TableDefinition.TableKind Kind;
        public int Level;
        public bool Enabled;
        public string Label;
        public string Hint;
        public string Note;
        public bool IsLocked;
        public bool IsHidden;
        public bool IsSelected;
        public bool IsExpanded;
        public bool IsDirty;
        /// <summary>
        /// Each Layer gets its own empty Children and Effects lists; ArrayList holds items as
        /// object, so readers must cast what they take out.
        /// </summary>
        public ArrayList Children = new ArrayList();
        public ArrayList Effects = new ArrayList();

        /// <summary>
        /// Level and the Is* flags are not assigned here, so they start at 0 and false.
        /// </summary>
        public Layer(TableDefinition.TableKind kind, string title, string category, bool enabled)
        {
            this.Title = title;
            this.Category = category;
            this.Kind = kind;
            this.Enabled = enabled;

            // Label, Hint and Note start as empty strings rather than null, while Title and
            // Category keep exactly what the caller passes, null included.
            this.Label = "";
            this.Hint = "";
            this.Note = "";
        }

    };




    //--------------------------------------------------------------------------------
    class Emitter
    //--------------------------------------------------------------------------------
    {
        /// <summary>
        /// Each member is numbered explicitly, so casting an int from 0 to 16 gives the member with
        /// that number, and Phase0 is also the enum's default value.
        /// </summary>
        public enum EmitterPhase
        {
            Phase0 = 0,
            Phase1 = 1,
            Phase2 = 2,
            Phase3 = 3,
            Phase4 = 4,
            Phase5 = 5,
            Phase6 = 6,
            Phase7 = 7,
            Phase8 = 8,
            Phase9 = 9,
            Phase10 = 10,
            Phase11 = 11,
            Phase12 = 12,
            Phase13 = 13,
            Phase14 = 14,
            Phase15 = 15,
            Phase16 = 16,
        }

        public int Id;
        public float Speed;
        public EmitterPhase Phase;
        public string Tag;
        public string Caption;
        public bool Active;
        public TableDefinition.TableKind Kind;

        /// <summary>
        /// 0.2f*100f evaluates to 20; every overload without a speed parameter uses this same
        /// expression, so all of them share the default of 20.
        /// </summary>
        public Emitter(int id)
        {
            Id = id;
            Speed = 0.2f*100f;
            Phase = Emitter.EmitterPhase.Phase0;
            Tag = "";
            Caption = "";
        }

        public Emitter(int id, float speed)
        {
            Id = id;
            Speed = speed;
            Phase = Emitter.EmitterPhase.Phase0;
            Tag = "";
            Caption = "";
        }

        public Emitter(int id, float speed, Emitter.EmitterPhase phase)
        {
            Id = id;
            Speed = speed;
            Phase = phase;
            Tag = "";
            Caption = "";
        }

        public Emitter(int id, Emitter.EmitterPhase phase)
        {
            Id = id;
            Speed = 0.2f*100f;
            Phase = phase;
            Tag = "";
            Caption = "";
        }

        /// <summary>
        /// A lone string after the id goes into Tag, not Caption; Caption is set only by the
        /// overloads that take the extra bool.
        /// </summary>
        public Emitter(int id, string tag)
        {
            Id = id;
            Speed = 0.2f*100f;
            Phase = Emitter.EmitterPhase.Phase0;
            Tag = tag;
            Caption = "";
        }

        public Emitter(int id, float speed, string tag)
        {
            Id = id;
            Speed = speed;
            Phase = Emitter.EmitterPhase.Phase0;
            Tag = tag;
            Caption = "";
        }

        public Emitter(int id, float speed, Emitter.EmitterPhase phase, string tag)
        {
            Id = id;
            Speed = speed;
            Phase = phase;
            Tag = tag;
            Caption = "";
        }

        public Emitter(int id, Emitter.EmitterPhase phase, string tag)
        {
            Id = id;
            Speed = 0.2f*100f;
            Phase = phase;
            Tag = tag;
            Caption = "";
        }

        /// <summary>
        /// The string goes into Caption whatever value asCaption holds; the extra bool keeps this
        /// signature apart from (int, EmitterPhase, string), which stores the string in Tag. For
        /// example, new Emitter(1, EmitterPhase.Phase2, "x") sets Tag to "x", while new Emitter(1,
        /// EmitterPhase.Phase2, "x", false) sets Caption to "x".
        /// </summary>
        public Emitter(int id, Emitter.EmitterPhase phase, string caption, bool asCaption)
        {
            Id = id;
            Speed = 0.2f*100f;
            Phase = phase;
            Tag = "";
            Caption = caption;
        }

        /// <summary>
        /// From here on, each overload repeats an earlier parameter list with kind and active
        /// appended; the overloads above leave Active false and Kind at its default value.
        /// </summary>
        public Emitter(int id, TableDefinition.TableKind kind, bool active)
        {
            Id = id;
            Speed = 0.2f*100f;
            Phase = Emitter.EmitterPhase.Phase0;
            Tag = "";
            Caption = "";

            Kind = kind;
            Active = active;
        }

        public Emitter(int id, float speed, TableDefinition.TableKind kind, bool active)
        {
            Id = id;
            Speed = speed;
            Phase = Emitter.EmitterPhase.Phase0;
            Tag = "";
            Caption = "";

            Kind = kind;
            Active = active;
        }

        public Emitter(int id, float speed, Emitter.EmitterPhase phase, TableDefinition.TableKind kind, bool active)
        {
            Id = id;
            Speed = speed;
            Phase = phase;
            Tag = "";
            Caption = "";

            Kind = kind;
            Active = active;
        }

        public Emitter(int id, Emitter.EmitterPhase phase, TableDefinition.TableKind kind, bool active)
        {
            Id = id;
            Speed = 0.2f*100f;
            Phase = phase;
            Tag = "";
            Caption = "";

            Kind = kind;
            Active = active;
        }

        public Emitter(int id, string tag, TableDefinition.TableKind kind, bool active)
        {
            Id = id;
            Speed = 0.2f*100f;
            Phase = Emitter.EmitterPhase.Phase0;
            Tag = tag;
            Caption = "";

            Kind = kind;
            Active = active;
        }

        public Emitter(int id, float speed, string tag, TableDefinition.TableKind kind, bool active)
        {
            Id = id;
            Speed = speed;
            Phase = Emitter.EmitterPhase.Phase0;
            Tag = tag;
            Caption = "";

            Kind = kind;
            Active = active;
        }

        public Emitter(int id, float speed, Emitter.EmitterPhase phase, string tag, TableDefinition.TableKind kind, bool active)
        {
            Id = id;
            Speed = speed;
            Phase = phase;
            Tag = tag;
            Caption = "";

            Kind = kind;
            Active = active;
        }

        public Emitter(int id, Emitter.EmitterPhase phase, string tag, TableDefinition.TableKind kind, bool active)
        {
            Id = id;
            Speed = 0.2f*100f;
            Phase = phase;
            Tag = tag;
            Caption = "";

            Kind = kind;
            Active = active;
        }

        /// <summary>
        /// Like the four-argument caption overload, Caption takes the string whatever asCaption
        /// holds, and Tag stays empty.
        /// </summary>
        public Emitter(int id, Emitter.EmitterPhase phase, string caption, bool asCaption, TableDefinition.TableKind kind, bool active)
        {
            Id = id;
            Speed = 0.2f*100f;
            Phase = phase;
            Tag = "";
            Caption = caption;

            Kind = kind;
            Active = active;
        }

    };
