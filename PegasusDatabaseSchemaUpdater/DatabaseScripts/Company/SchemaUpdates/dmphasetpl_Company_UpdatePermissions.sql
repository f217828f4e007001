-- Permissions of table [dmphasetpl]: the roles get no grants beyond their membership.
SELECT ''
