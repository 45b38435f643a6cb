// The item line of add_bill, add_adj and add_move: finds the item by its name (ProcessRequest_item_id), lists its units
// (ProcessRequest_units) and shows in the line's outputs, in order, what the screen's ProcessRequest_qty gives for the
// line's named inputs. An item that is not found clears the line. Nothing is saved.
(function () {
    var line = document.querySelector('.item_line');
    var units = line.querySelector('[name=unit_name_]');
    var outputs = line.querySelectorAll('output');
    var item_id = null;

    function call(method, args) {
        return fetch(location.pathname + '/' + method, {
            method: 'POST', headers: { 'Content-Type': 'application/json; charset=utf-8' }, body: JSON.stringify(args)
        }).then(function (answer) { return answer.json(); }).then(function (answer) { return answer.d; });
    }

    function clear() {
        item_id = null;
        units.innerHTML = '';
        outputs.forEach(function (output) { output.value = ''; });
    }

    function show_qty() {
        if (item_id === null || !units.value)
            return;
        var args = { item_id_: item_id };
        line.querySelectorAll('[name]').forEach(function (input) {
            if (input.name !== 'item_name_')
                args[input.name] = input.type === 'checkbox' ? input.checked : input.value;
        });
        call('ProcessRequest_qty', args).then(function (values) {
            values.forEach(function (value, i) { outputs[i].value = value; });
        });
    }

    function find_item(name) {
        clear();
        call('ProcessRequest_item_id', { item_name_: name }).then(function (ids) {
            if (!ids)
                return;
            item_id = ids[0];
            call('ProcessRequest_units', { item_id_: parseInt(item_id) }).then(function (names) {
                names.forEach(function (unit_name) { units.add(new Option(unit_name)); });
                show_qty();
            });
        });
    }

    line.addEventListener('change', function (e) {
        if (e.target.name === 'item_name_')
            find_item(e.target.value);
        else
            show_qty();
    });
    // Enter in the line must not post the page back: the line is only looked up
    line.form.addEventListener('submit', function (e) { e.preventDefault(); });
})();
