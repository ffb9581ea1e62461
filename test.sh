#!/bin/bash
cd "$(dirname "$0")"
rm -rf src/App_Data
make -s src/bin/Project1.dll || exit 1
setsid make -s start >/dev/null 2>&1 &
server=$!
pass=0 fail=0
check() { if [[ $2 == $3 ]]; then ((pass++)); else ((fail++)); echo "FAILED: $1: $2"; fi; }
get() { curl -s 127.0.0.1:8080/home/$1.rails; }
for i in {1..60}; do [[ $(get index) == *Server* ]] && break; sleep 1; done
L='<h1>Project1</h1>'
check "home page" "$(get index)" "*$L*Server time: $(date '+%m/%d/%Y %H:')*"
rm src/App_Data/site.db
check "rescue page" "$(get list)" "*$L*An error happened: *"
make -s build
sqlite3 src/App_Data/site.db "INSERT INTO Suppliers VALUES (1,'Tokyo Traders'),(2,'Exotic Liquids');
INSERT INTO Products VALUES (1,'Chai',18,2),(2,'Tofu',23.25,NULL);"
check "product list" "$(get list)" "*$L*<td>Chai</td><td>18</td><td>Exotic Liquids</td>*<td>Tofu</td><td>23.25</td><td></td>*"
kill -- -$server
t=$(mktemp -d)
cp /usr/lib/mono/4.5/csharp.exe $t
cp src/Web.config $t/csharp.exe.config
models=$(mono $t/csharp.exe -r:src/bin/Project1.dll -e 'AppDomain.CurrentDomain.SetData("DataDirectory", "src/App_Data/");
var p = Project1.Models.Product.FindById(1); print(p.Name + " by " + p.Supplier.Name);
try { Project1.Models.Product.FindById(99); } catch (Exception e) { print(e.Message); }
print(string.Join(",", Project1.Models.Supplier.FindAll().Select(s => s.Name)));')
check "Product.FindById" "$models" "Chai by Exotic Liquids*"
check "Product.FindById of an absent id" "$models" "*Product*99*"
check "Supplier.FindAll" "$models" "*Exotic Liquids,Tokyo Traders"
echo "$pass passed, $fail failed"
exit $((fail > 0))
