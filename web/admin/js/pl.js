// Client script shared by the odds pages.

// Adds step to the odds box of one item, starting from the odds shown when the box is empty.
function addition(caption, step) {
    var box = document.getElementById('TxtEditPl' + caption);
    var start = box.value != '' ? parseFloat(box.value) : parseFloat(document.getElementById('Lab' + caption).innerHTML);
    box.value = Math.round((start + step) * 1000) / 1000;
}

// Copies the TmPlValue box into the odds box of each listed number; data-prefix on that box names
// the cell prefixes (one letter each) whose numbers are filled.
function SelectBallType(numbers) {
    var value = document.getElementById('TmPlValue');
    var prefixes = (value.getAttribute('data-prefix') || '').split('');
    if (prefixes.length == 0) prefixes = [''];
    var list = numbers.split(',');
    for (var i = 0; i < list.length; i++) {
        for (var j = 0; j < prefixes.length; j++) {
            var box = document.getElementById('TxtEditPl' + prefixes[j] + list[i]);
            if (box) box.value = value.value;
        }
    }
}

// Highlights a row under the mouse; a click keeps it marked.
function light_bar(row, state) {
    if (state == 'clk') row.clicked = !row.clicked;
    row.style.backgroundColor = row.clicked ? '#ffd8a8' : (state == 'ovr' ? '#ffffc0' : '');
}

// Gathers the filled odds boxes into WagerTxt as class@caption$value;...# . The nearest element
// with data-class names the class of a box, and its data-prefix the cell prefix to drop.
function WagerFill() {
    var inputs = document.getElementsByTagName('input'), groups = {}, order = [], text = '';
    for (var i = 0; i < inputs.length; i++) {
        var box = inputs[i];
        if (box.id.indexOf('TxtEditPl') != 0 || box.value == '') continue;
        var owner = box.parentNode;
        while (owner.getAttribute && !owner.getAttribute('data-class')) owner = owner.parentNode;
        if (!owner.getAttribute) continue;
        var cls = owner.getAttribute('data-class'), prefix = owner.getAttribute('data-prefix') || '';
        if (!(cls in groups)) { groups[cls] = ''; order.push(cls); }
        groups[cls] += box.id.substring(9 + prefix.length) + '$' + box.value + ';';
    }
    for (var k = 0; k < order.length; k++) text += order[k] + '@' + groups[order[k]] + '#';
    document.getElementById('WagerTxt').value = text;
}

// Opens the page again with the tier and display chosen in the selects that carry data-q.
function PlGo() {
    var selects = document.getElementsByTagName('select'), query = [];
    for (var i = 0; i < selects.length; i++) {
        var name = selects[i].getAttribute('data-q');
        if (name) query.push(name + '=' + encodeURIComponent(selects[i].value));
    }
    location.href = location.pathname + '?' + query.join('&');
}

window.onload = function () {
    var selects = document.getElementsByTagName('select');
    for (var i = 0; i < selects.length; i++) {
        var name = selects[i].getAttribute('data-q');
        var found = name && new RegExp('[?&]' + name + '=([^&]*)').exec(location.search);
        if (found) selects[i].value = decodeURIComponent(found[1]);
    }
};
