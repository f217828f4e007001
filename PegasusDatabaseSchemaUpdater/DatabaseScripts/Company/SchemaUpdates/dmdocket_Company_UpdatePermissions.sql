-- Permissions of table [dmdocket]: the roles get no grants beyond their membership.
SELECT ''
