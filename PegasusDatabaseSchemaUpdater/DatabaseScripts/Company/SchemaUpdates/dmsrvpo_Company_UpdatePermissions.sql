-- Permissions of table [dmsrvpo]: the roles get no grants beyond their membership.
SELECT ''
