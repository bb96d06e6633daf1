# Writes the program's resources in their plainest working form: blank placeholder art of the
# right kind and size (no original art is available).
#   resources/ResourceLibrary/*.cur, *.bmp   the diagram cursors and bitmaps DiagramRenderer.LoadResources loads
#   src/<Form>.resx                           each name a form reads through its ComponentResourceManager
# Run from the repository root: python3 resources/make_resources.py
import base64, os, struct, zlib

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))


def png(w, h):
    """Fully transparent 32-bit RGBA PNG."""
    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data) & 0xffffffff)
    raw = b''.join(b'\0' + b'\0' * (4 * w) for _ in range(h))
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', w, h, 8, 6, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(raw)) + chunk(b'IEND', b''))


def dib24(w, h, rgb=(255, 255, 255)):
    """BITMAPINFOHEADER and bottom-up 24-bit pixels of one colour."""
    stride = (w * 3 + 3) & ~3
    row = bytes(rgb[::-1]) * w + b'\0' * (stride - w * 3)
    return struct.pack('<IiiHHIIiiII', 40, w, h, 1, 24, 0, stride * h, 2835, 2835, 0, 0), row * h


def bmp(w, h, rgb=(255, 255, 255)):
    """Plain 24-bit .bmp file of one colour."""
    info, bits = dib24(w, h, rgb)
    return struct.pack('<2sIHHI', b'BM', 14 + len(info) + len(bits), 0, 0, 14 + len(info)) + info + bits


def mask_rows(size, opaque):
    """1-bit rows (bottom-up, 4-byte aligned): bit set where the pixel is transparent."""
    stride = ((size + 31) // 32) * 4
    out = b''
    for y in reversed(range(size)):
        bits = bytearray(stride)
        for x in range(size):
            if not opaque(x, y):
                bits[x // 8] |= 0x80 >> (x % 8)
        out += bytes(bits)
    return out


def ico(size=16):
    """Blank (fully transparent) 32-bit icon."""
    xor = b'\0' * (size * size * 4)
    andm = mask_rows(size, lambda x, y: False)
    img = struct.pack('<IiiHHIIiiII', 40, size, size * 2, 1, 32, 0, len(xor) + len(andm), 0, 0, 0, 0) + xor + andm
    return struct.pack('<HHH', 0, 1, 1) + struct.pack('<BBBBHHII', size, size, 0, 0, 1, 32, len(img), 22) + img


def cur():
    """32x32 monochrome cursor: a plain arrow, hot spot at its tip (0,0)."""
    size = 32
    def inside(x, y):        # arrow body: a triangle with a short tail
        return (y < 16 and x <= y) or (16 <= y < 22 and 3 <= x <= 5)
    def edge(x, y):
        return inside(x, y) and not (inside(x - 1, y) and inside(x + 1, y) and inside(x, y - 1) and inside(x, y + 1))
    stride = 4
    xor = b''
    for y in reversed(range(size)):
        bits = bytearray(stride)
        for x in range(size):
            if inside(x, y) and not edge(x, y):        # white fill, black outline (palette 0 black, 1 white)
                bits[x // 8] |= 0x80 >> (x % 8)
        xor += bytes(bits)
    andm = mask_rows(size, inside)
    img = (struct.pack('<IiiHHIIiiII', 40, size, size * 2, 1, 1, 0, len(xor) + len(andm), 0, 0, 2, 0)
           + b'\0\0\0\0' + b'\xff\xff\xff\0' + xor + andm)
    return struct.pack('<HHH', 0, 2, 1) + struct.pack('<BBBBHHII', size, size, 2, 0, 0, 0, len(img), 22) + img


def image_list_streamer(count, cx=16, cy=16):
    """BinaryFormatter form of an ImageListStreamer holding `count` blank cx*cy images (ImageList_Write
    layout, 4 images a row, 32-bit colour plus mask, run-length coded behind the 'MSFt' signature)."""
    cols = 4
    rows = max(1, (count + cols - 1) // cols)
    w, h = cx * cols, cy * rows
    pixels = b'\0' * (w * h * 4)
    info = struct.pack('<IiiHHIIiiII', 40, w, h, 1, 32, 0, len(pixels), 0, 0, 0, 0)
    image = struct.pack('<2sIHHI', b'BM', 14 + 40, 0, 0, 14 + 40) + info + pixels   # bfSize: headers only, as ImageList_Write
    mstride = ((w + 31) // 32) * 4
    mbits = b'\xff' * (mstride * h)
    minfo = struct.pack('<IiiHHIIiiII', 40, w, h, 1, 1, 0, len(mbits), 0, 0, 2, 0) + b'\0\0\0\0' + b'\xff\xff\xff\0'
    mask = struct.pack('<2sIHHI', b'BM', 14 + len(minfo) + len(mbits), 0, 0, 14 + len(minfo)) + minfo + mbits
    # ILHEAD: magic 'IL', version 0x101, cCurImage, cMaxImage, cGrow, cx, cy, bkcolor (CLR_NONE), flags (ILC_MASK|ILC_COLOR32), ovls[4]
    head = struct.pack('<HHHHHHHIH4h', 0x4C49, 0x101, count, count, 4, cx, cy, 0xFFFFFFFF, 0x21, -1, -1, -1, -1)
    data = head + image + mask
    rle = bytearray(b'MSFt')
    i = 0
    while i < len(data):
        run = 1
        while i + run < len(data) and run < 255 and data[i + run] == data[i]:
            run += 1
        rle += bytes((run, data[i]))
        i += run
    def lps(s):
        b = s.encode('utf-8')
        n, out = len(b), bytearray()
        while True:
            out.append((n & 0x7f) | (0x80 if n > 0x7f else 0))
            n >>= 7
            if not n:
                return bytes(out) + b
    asm = 'System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089'
    return (struct.pack('<BiiII', 0, 1, -1, 1, 0)                              # header
            + b'\x0c' + struct.pack('<i', 2) + lps(asm)                        # library
            + b'\x05' + struct.pack('<i', 1) + lps('System.Windows.Forms.ImageListStreamer')
            + struct.pack('<i', 1) + lps('Data') + b'\x07' + b'\x02' + struct.pack('<i', 2)   # one member: byte[]
            + b'\x09' + struct.pack('<i', 3)                                  # a reference to object 3:
            + b'\x0f' + struct.pack('<ii', 3, len(rle)) + b'\x02' + bytes(rle)   # byte[] value
            + b'\x0b')


HEADER = '''<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype">
    <value>text/microsoft-resx</value>
  </resheader>
  <resheader name="version">
    <value>2.0</value>
  </resheader>
  <resheader name="reader">
    <value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>
  </resheader>
  <resheader name="writer">
    <value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>
  </resheader>
  <assembly alias="System.Drawing" name="System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" />
  <assembly alias="System.Windows.Forms" name="System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" />
'''


def b64(data):
    s = base64.b64encode(data).decode('ascii')
    return '\n'.join('        ' + s[i:i + 80] for i in range(0, len(s), 80))


def entry(name, kind, arg=None):
    if kind == 'string':
        return '  <data name="%s" xml:space="preserve">\n    <value>%s</value>\n  </data>\n' % (name, arg or '')
    if kind == 'image':
        data, typ = png(*arg), 'System.Drawing.Bitmap, System.Drawing'
    elif kind == 'icon':
        data, typ = ico(16), 'System.Drawing.Icon, System.Drawing'
    else:
        return ('  <data name="%s" mimetype="application/x-microsoft.net.object.binary.base64">\n    <value>\n%s\n</value>\n  </data>\n'
                % (name, b64(image_list_streamer(arg))))
    return ('  <data name="%s" type="%s" mimetype="application/x-microsoft.net.object.bytearray.base64">\n    <value>\n%s\n</value>\n  </data>\n'
            % (name, typ, b64(data)))


T = (16, 16)
# resx file (beside the form's code) -> the names its InitializeComponent reads, with the kind and size
# (image lists: as many images as the designer names with SetKeyName / its code indexes).
FORMS = {
    'src/AllocationBlockForm.resx': [('$this.Icon', 'icon')],
    'src/ApportForm.resx': [('button1.Image', 'image', T)],
    'src/AssignEffectForm.resx': [('buttonImageList.ImageStream', 'list', 8)],
    'src/AssignLinkedFunctionForm.resx': [('buttonImageList.ImageStream', 'list', 8)],
    'src/CCFIECForm.resx': [('safeState.Text', 'string')],
    'src/DataLinkDefinitionForm.resx': [('buttonImageList.ImageStream', 'list', 5)],
    'src/DataLinksForm.resx': [('imageList.ImageStream', 'list', 4), ('transferDataToolStripMenuItem.Image', 'image', T)],
    'src/DemonstrationForm.resx': [('richTextBox2.Text', 'string')],
    'src/ETBranchForm.resx': [('buttonImageList.ImageStream', 'list', 4)],
    'src/ETColumnForm.resx': [('buttonImageList.ImageStream', 'list', 4)],
    'src/ExceptionForm.resx': [('pictureBox1.Image', 'image', (32, 32))],
    'src/FMBlockForm.resx': [('buttonImageList.ImageStream', 'list', 8)],
    'src/FMBlockTableForm.resx': [('applyFilterButton.Image', 'image', T)],
    'src/FMModeForm.resx': [('buttonImageList.ImageStream', 'list', 8)],
    'src/FMPlotForm.resx': [('buttonImageList.ImageStream', 'list', 4)],
    'src/FTETSensitivityForm.resx': [('buttonImageList.ImageStream', 'list', 4)],
    'src/FTETTableForm.resx': [('applyFilterButton.Image', 'image', T)],
    'src/FailureModelForm.resx': [('buttonImageList.ImageStream', 'list', 7)],
    'src/GridStatisticsForm.resx': [('$this.Icon', 'icon')],
    'src/GrowthSetForm.resx': [('button1.Image', 'image', T), ('$this.Icon', 'icon')],
    'src/ImportExportForm.resx': [('imageList.ImageStream', 'list', 13), ('button23.Image', 'image', T)],
    'src/MarkovModelForm.resx': [('buttonImageList.ImageStream', 'list', 4)],
    'src/MarkovTransitionForm.resx': [('buttonImageList.ImageStream', 'list', 4)],
    'src/ObjectSelectionForm.resx': [('applyFilterButton.Image', 'image', T)],
    'src/ObjectTableForm.resx': [('applyFilterButton.Image', 'image', T)],
    'src/PDPartSelectionForm.resx': [('applyFilterButton.Image', 'image', T)],
    'src/PDPlotForm.resx': [('buttonImageList.ImageStream', 'list', 4)],
    'src/PDTaskInstanceForm.resx': [('buttonImageList.ImageStream', 'list', 4)],
    'src/PartsSelectionForm.resx': [(n, 'image', T) for n in (
        'partsCategorySelectorToolbarItem.Image', 'partsFilterToolbarItem.Image', 'partsClearFilterToolbarItem.Image',
        'partsFilterBySelectionToolbarItem.Image', 'partsMaxRowsSelectorToolbarItem.Image')],
    'src/ProjectStatisticsForm.resx': [('$this.Icon', 'icon')],
    'src/RBDBlockForm.resx': [('buttonImageList.ImageStream', 'list', 6)],
    'src/RBDFTETPlotForm.resx': [('buttonImageList.ImageStream', 'list', 4)],
    'src/PasteSpecialForm.resx': [('$this.Icon', 'icon')],
    'src/ReliabilityWorkbench/ssafunctionform.resx': [('buttonImageList.ImageStream', 'list', 7)],
    'src/SSAEffectForm.resx': [('buttonImageList.ImageStream', 'list', 7)],
    'src/SSAFailureForm.resx': [('buttonImageList.ImageStream', 'list', 7)],
    'src/SSAPhraseSelectionForm.resx': [('applyFilterButton.Image', 'image', T)],
    'src/SSAPlotForm.resx': [('buttonImageList.ImageStream', 'list', 4)],
    'src/SplashForm.resx': [('$this.BackgroundImage', 'image', (480, 320))],
    'src/ValidateAnalysisForm.resx': [('imageList.ImageStream', 'list', 2)],
    'src/ValidateProjectForm.resx': [('imageList.ImageStream', 'list', 2), ('$this.Icon', 'icon')],
    'src/WeibullSetForm.resx': [('button1.Image', 'image', T), ('$this.Icon', 'icon')],
    # the trees' node images: TreeViewBuilder indexes them up to 84
    'src/mainForm.resx': [('nodeImageList.ImageStream', 'list', 85)],
}

CURSORS = ['AddBlock', 'AddNode', 'AddHVConnection', 'AddDiagonalConnection', 'AddGate', 'AddPrimaryEvent', 'AddTextLabel',
           'AddNoteLabel', 'AddHyperlinkLabel', 'AddState', 'AddTransition', 'AddTransitionBC', 'AddTransitionBA']
# anchorImage is drawn 7 pixels up and left of its point: 15x15; the note, hyperlink and CCF symbols are scaled when drawn.
BITMAPS = {'Shift': (15, 15), 'Note': T, 'Hyperlink': T, 'CCFSymbol': T, 'NoteSelected': T, 'HyperlinkSelected': T,
           'CCFSymbolSelected': T}

if __name__ == '__main__':
    lib = os.path.join(ROOT, 'resources', 'ResourceLibrary')
    os.makedirs(lib, exist_ok=True)
    for name in CURSORS:
        open(os.path.join(lib, name + '.cur'), 'wb').write(cur())
    for name, (w, h) in BITMAPS.items():
        open(os.path.join(lib, name + '.bmp'), 'wb').write(bmp(w, h))
    for path, entries in FORMS.items():
        text = HEADER + ''.join(entry(*e) for e in entries) + '</root>\n'
        open(os.path.join(ROOT, path), 'w', newline='\r\n').write(text)
