-- Permissions of table [dmestruc]: the roles get no grants beyond their membership.
SELECT ''
