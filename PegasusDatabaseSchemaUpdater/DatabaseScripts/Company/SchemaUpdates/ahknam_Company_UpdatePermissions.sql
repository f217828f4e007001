-- Permissions of table [ahknam]: the roles get no grants beyond their membership.
SELECT ''
